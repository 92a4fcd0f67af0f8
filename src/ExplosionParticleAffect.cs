using UnityEngine;

/// <summary>
/// Sits on the stop barrier. The player's train hitting it records the crash in the static
/// IsBarrierCollide, which LevelHandler reads before completing the level, and shows the explosion.
/// </summary>
public class ExplosionParticleAffect : MonoBehaviour {

    public static bool IsBarrierCollide;

    public GameObject Explosion;

    private void Start() {
        // A static outlives the level it was set in, so each new level starts with no hit recorded.
        IsBarrierCollide = false;
    }

    private void OnCollisionEnter(Collision Other) {
        if (Other.gameObject.tag == "PlayerTrain") {
            IsBarrierCollide = true;
            Explosion.SetActive(true);
        }
    }
}
