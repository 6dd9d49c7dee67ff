/*
 * Draws a sweeping laser as a chain of pooled pieces. Start creates 100 inactive copies of
 * laserPiece. Each frame, Update puts the end point length units away at the current angle in
 * radians, places pieces 0.16 units apart along the beam and hides the rest. Once angle passes
 * startAngle plus 180 degrees, it tells the boss the laser is done and destroys the pieces and
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScLaser : MonoBehaviour {
    public GameObject laserPiece;
    List<GameObject> lasers;
    public ScMageBossController daddy;
    public float length;
    public float angle;
    public float startAngle;
    public float angleSpeed;
    Vector3 start;
    Vector3 end;
    float stepSize = 0.16f;
    // Start is called before the first frame update
    void Start() {
        lasers = new List<GameObject>();

        for (int i = 0; i < 100; i++) {
            GameObject newFire = Instantiate(laserPiece);
            lasers.Add(newFire);
            lasers[i].SetActive(false);

        }
    }

    // Update is called once per frame
    void Update() {
        end = new Vector3(transform.position.x + Mathf.Cos(angle) * length, transform.position.y + Mathf.Sin(angle) * length, transform.position.z + .5f);
        angle += angleSpeed;
        if (Mathf.Rad2Deg * angle > Mathf.Rad2Deg * startAngle + 180) {
            daddy.SetLaserDone();
            foreach (GameObject l in lasers) {
                Destroy(l);
            }
            Destroy(gameObject);
        }
        start = new Vector3(transform.position.x, transform.position.y, transform.position.z + .5f);
        Vector3 direction = (end - start);
        direction = direction.normalized;
        float angleDeg = Mathf.Rad2Deg * Mathf.Atan2(direction.y, direction.x);
        // For example, a length of 4 gives 4 / 0.16 = 25, so pieces 0 to 24 show. Beams longer
        // than 16 units are capped at the 100 pooled pieces.
        float numParticles = (end - start).magnitude / stepSize;
        for (int i = 0; i < lasers.Count; i++) {
            if (i < numParticles) {
                lasers[i].SetActive(true);
                // Each piece sits at the middle of its own step, half a step beyond i whole steps
                // from the start.
                lasers[i].transform.position = start + direction * i * stepSize + (direction * .5f * stepSize);
                lasers[i].transform.rotation = Quaternion.AngleAxis(angleDeg, Vector3.forward);
            } else {
                lasers[i].SetActive(false);
            }
        }
    }
}
