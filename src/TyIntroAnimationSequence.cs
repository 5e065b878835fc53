using UnityEngine;

public class TyIntroAnimationSequence : MonoBehaviour
{

    public Spine.Unity.SkeletonGraphic spineTiger;
    // Start is called before the first frame update
    void Start()
    {
        // Inicio_idel is queued to start 0.66 s after Inicio_jump begins, then loops.
        spineTiger.AnimationState.SetAnimation(0, "Inicio_jump", false);
        spineTiger.AnimationState.AddAnimation(0, "Inicio_idel", true, 0.66f);
    }

}
