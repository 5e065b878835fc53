/*
 * A curve-animated reward item that labels itself with database text chosen by typeIndex. It
 * travels to its final position on request, plays the first star sound, and can stop all of its
 * particle systems.
 */
using DG.Tweening;
using UnityEngine;

public class UnlimitedPowerUpAnimation : CurveAnimation
{
    ParticleSystem powerupfx;
    [SerializeField] GameObject powerUpFXGO;
    [SerializeField] GameObject subtitleGO;
    [SerializeField] int typeIndex;
    [SerializeField] AudioClip getPrizeAudio;

    protected override void Awake()
    {
        base.Awake();
        // The subtitle is optional. When it is present, its text is set in Awake and the subtitle
        // is then hidden again, because AddSubtitle also activates it.
        if(subtitleGO != null)
        {
            AddSubtitle();
            subtitleGO.SetActive(false);
        }
    }

    public void GetPowerUpAnimation()
    {
        // The travel target is the world position of finalPosGO at the moment of the call.
        StartCoroutine(GetAnimationCoRoutine(finalPosGO.transform.position, true));
    }

    public override void PlaySFX()
    {
        AudioSource.PlayClipAtPoint(GameControll.instance.soundControll.starSounds[0], GameControll.instance.soundControll.transform.position, 1f);
    }

    public void EnterPowerUpCoroutine()
    {
    }


    public void StopPSystem()
    {
        // Passing true also collects particle systems on inactive children.
        var tmpPsystems = GetComponentsInChildren<ParticleSystem>(true);
        foreach (var p in tmpPsystems)
        {
            p.Stop();
        }
    }

    public void AddSubtitle()
    {
        subtitleGO.SetActive(true);
        // Maps typeIndex to a text key. Values outside 0 to 4 leave the text as it was, but the
        // subtitle still becomes active.
        switch (typeIndex)
        {
            case 0: //Coins
                subtitleGO.GetComponent<UnityEngine.UI.Text>().text = GameControll.instance.dataBase.getInGameText("pu6");
                break;
            case 1: // Lollipop
                subtitleGO.GetComponent<UnityEngine.UI.Text>().text = GameControll.instance.dataBase.getInGameText("pu2");
                break;
            case 2: // Wing
                subtitleGO.GetComponent<UnityEngine.UI.Text>().text = GameControll.instance.dataBase.getInGameText("pu3");
                break;
            case 3: // Drill
                subtitleGO.GetComponent<UnityEngine.UI.Text>().text = GameControll.instance.dataBase.getInGameText("pu4");
                break;
            case 4: //Unicorn
                subtitleGO.GetComponent<UnityEngine.UI.Text>().text = GameControll.instance.dataBase.getInGameText("pu5");
                break;
            default:
                break;
        }
    }
}
