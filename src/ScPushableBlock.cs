using UnityEngine;

public class ScPushableBlock : ScGameObject {
	private bool completed;
	// Use this for initialization
	void Start () {
		GameobjectStart();
		GameobjectUpdate();
		// A non-empty temp save under this name means the block was already placed, so its state
		// is restored.
		string tmpSave = gameManager.GetTempSave(name);
		if (tmpSave != string.Empty) {
			LoadSave(tmpSave);
			completed = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		GameobjectUpdate();
	}

	public void Completed() { 
		gameManager.AddTempSave(name, GetSave());
		completed = true;
	}
}
