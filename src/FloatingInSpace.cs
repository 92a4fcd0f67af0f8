using System.Collections;
using UnityEngine;

public class FloatingInSpace : MonoBehaviour {

    public int XSpeed;
    public int YSpeed;
    public int ZSpeed;

    public int UpAndDown;

    private void Start() {
        StartCoroutine(FloatMe());
    }

    private IEnumerator FloatMe() {
        while (true) {
            // Counts 1 to 30 move forward and 31–60 move back; the first step (count 0) and the
            // step past 60 reset without moving.
            if (UpAndDown > 0 && UpAndDown <= 30) {
                gameObject.transform.Translate(XSpeed * 0.02f, YSpeed * 0.02f, ZSpeed * 0.02f);
            }
            else if (UpAndDown > 30 && UpAndDown <= 60) {
                gameObject.transform.Translate(-XSpeed * 0.02f, -YSpeed * 0.02f, -ZSpeed * 0.02f);
            }
            else {
                UpAndDown = 0;
            }


            UpAndDown++;

            // Steps about every 0.02 seconds and moves by that step, so both ways cover the same
            // distance whatever the frame times.
            yield return new WaitForSeconds(0.02f);
        }
    }

    private void Update() {

    }
}
