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
            // Counts up to 30 move forward and 31–60 move back; the step past 60 resets without
            // moving.
            if (UpAndDown <= 30) {
                gameObject.transform.Translate(XSpeed * Time.deltaTime, YSpeed * Time.deltaTime, ZSpeed * Time.deltaTime);
            }
            else if (UpAndDown > 30 && UpAndDown <= 60) {
                gameObject.transform.Translate(-XSpeed * Time.deltaTime, -YSpeed * Time.deltaTime, -ZSpeed * Time.deltaTime);
            }
            else {
                UpAndDown = 0;
            }


            UpAndDown++;

            // Steps about every 0.02 seconds, but each move scales by the frame's deltaTime.
            yield return new WaitForSeconds(0.02f);
        }
    }

    private void Update() {

    }
}
