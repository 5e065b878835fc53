/*
 * Sets a skeleton's attached prop sprite, Spine animation and extra objects from a condition
 * string, then reapplies the sprite through the SpriteAttacher.
 */
using UnityEngine;
using Spine.Unity.Modules;
using Spine.Unity;

public class TyEndGameSpriteSwitch : MonoBehaviour
{
    [SerializeField] private SpriteAttacher spriteAttacher;
    [SerializeField] private Sprite[] props;
    [SerializeField] private GameObject balloons;
    [SerializeField] private GameObject voodie;
    [SerializeField] private SkeletonAnimation skeletonAnimation;
    public string test;
    


    private void OnEnable()
    {
        // Enabling always takes the default branch: Pose_llorando, balloons and voodie hidden, and
        // props[2].
        SwitchSprites("");
    }


    [ContextMenu("testswitch")]
    public void TestSwitchSprites()
    {
        SwitchSprites(test);
    }

    public void SwitchSprites(string condition)
    {
        // Unknown strings fall to the default case. props needs at least five entries.
        switch (condition)
        {
            case "moves":
                spriteAttacher.sprite = props[2];
                break;
            case "bbombs":
                spriteAttacher.sprite = props[3];
                break;
            case "pool8s":
                spriteAttacher.sprite = props[1];
                break;
            // These branches switch on only their own object; the other object is hidden only by
            // the default case.
            case "voodieBallons":
                skeletonAnimation.AnimationName = "Pose_asustado";
                spriteAttacher.sprite = props[4];
                balloons.SetActive(true);
                break;
           case "voodie":
                skeletonAnimation.AnimationName = "Pose_asustado";
                spriteAttacher.sprite = props[4];
                voodie.SetActive(true);
                break;
            default:
                skeletonAnimation.AnimationName = "Pose_llorando";
                balloons.SetActive(false);
                voodie.SetActive(false);
                spriteAttacher.sprite = props[2];
                break;
        }

        // Initialize and then Attach run after every branch, so the newly chosen sprite is
        // applied.
        spriteAttacher.Initialize(true);
        spriteAttacher.Attach();
    }
}
