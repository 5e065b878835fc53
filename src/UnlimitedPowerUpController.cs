/*
 * Lays out reward items on a circle, scales them by their count, places a background particle
 * frame, and later sends the items away. Gift types become indexes into PowerupArray and are kept
 * in activatedContents. Titles, PutAway and Skip all read that array, so a populate call must come
 * first. Coins can also be spawned as a stream of followers that travel on their own.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static GiftsManager;

public class UnlimitedPowerUpController : MonoBehaviour
{
    [SerializeField] private Animator amazingAnimator;
    [SerializeField] private Animator freeAnimator;
    public PickupCoinAnimation pickupCoin;
    public CurveAnimation[] PowerupArray;
    public GiftsManager.TypeOfPresent[] types;
    public GameObject frameFX;
    public GameObject frameFXBall;
    [SerializeField] Transform[] frameFXpos;
    public bool zIsForward;

    [HeaderAttribute("Test")]
    public int coinAmount = 15;

    private int[] activatedContents;
    private CurveAnimation[] coins;

    public Vector3 worldPoint;
    [SerializeField] float radius = 1;
    float newRadius = 0.05f;
    public float scaleOffset = 0.1f;
    public float offsetFrame = 0.1f;
    public float scaleDuration = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        // The types set in the inspector are shown at start only when zIsForward is false;
        // otherwise a caller must populate.
        if (!zIsForward)
        {
            PopulateCircle(types);
        }
    }
    public void PopulateCircle(List<Gift> gift) {

        // Hides items from an earlier population; only this overload does so, not the array one.
        ResetVisibility();
   
        GiftsManager.TypeOfPresent[] types = new GiftsManager.TypeOfPresent[gift.Count];

        for (int i = 0; i < types.Length; i++)
        {
            types[i] = gift[i].type;
        }

        PopulateCircle(types);
       

        // Each title goes to activatedContents[i], which the array overload filled in the same
        // order as the gifts. A null desText means no title.
        for (int i = 0; i < gift.Count; i++)
        {
            if (gift[i].desText != null)
            {
                InsertTitle(gift[i], i);
            }
        }
    }

    public void PopulateCircle(GiftsManager.TypeOfPresent[] contents)
    {
        activatedContents = new int[contents.Length];

        // A single item is only activated and keeps its scene position and scale. An empty array
        // throws at contents[0].
        if (contents.Length < 2)
        {
            SaveContentIndex(0, (int)contents[0]);
            PowerupArray[activatedContents[0]].gameObject.SetActive(true);
            SetBGParticle(activatedContents.Length);
            return;
        }

        for (int i = 0; i < contents.Length; i++)
        {          
            Transform tmpPoweruptransform = SaveContentIndex(i, (int)contents[i]);
            SetInitialPosition(i, contents.Length, ref tmpPoweruptransform);           
        }

        SetBGParticle(activatedContents.Length);
    }

    void ResetVisibility()
    {
        for (int i = 0; i < PowerupArray.Length; i++)
        {
            PowerupArray[i].gameObject.SetActive(false);
        }
    }

    int RearrangeIndex(int value)
    {
        return value - 9;
    }

    public Transform SaveContentIndex(int index, int value)
    {
        // Values above 10 shift down by 9, so 11 becomes index 2. Values 0 to 10 index
        // PowerupArray directly.
        if (value > 10)
        {
            value -= 9;
        }
        print("activated contents " + activatedContents[index] + " + value " + value);
        activatedContents[index] = value;
        Transform powerUpTransform = PowerupArray[activatedContents[index]].transform;
       

        return powerUpTransform;
    }

    void InsertTitle(Gift gift)
    {
        PowerupArray[activatedContents[0]].GetComponent<CurveAnimation>().AddText(gift.desText);
    }

    void InsertTitle(Gift gift, int index)
    {
        var tmpPowerup = PowerupArray[activatedContents[index]];
        var tmpCurve = tmpPowerup.GetComponent<CurveAnimation>();
        tmpCurve.AddText(gift.desText);
    }

    void InsertDescription(Gift gift)
    {
        PowerupArray[activatedContents[0]].GetComponent<UnlimitedPowerUpAnimation>().RaiseText();
        PowerupArray[activatedContents[0]].GetComponent<UnlimitedPowerUpAnimation>().AddSubtitle();
    }

    public void SetBGParticle(int numberObjects)
    {
        // The parent rotation is zeroed before the ball is placed and set to 90 degrees on z
        // afterwards. This way the position is chosen in the unrotated frame and then turned with
        // the parent.
        frameFXBall.transform.parent.localEulerAngles = Vector3.zero;
        // Counts above five share the fifth slot. frameFXpos needs five entries, and the count
        // must be at least one.
        if (numberObjects > 5) { numberObjects = 5; }
        frameFXBall.transform.position = frameFXpos[numberObjects - 1].position;
        frameFXBall.transform.parent.localEulerAngles = new Vector3(0, 0, 90);
        frameFX.gameObject.SetActive(true);
    }

    public void SetInitialPosition(int index, int lenght, ref Transform initTransform)
    {
        float offset = 0;
        // Two items get a quarter-turn offset: index 0 lands at sine -radius and index 1 at
        // +radius, side by side instead of top and bottom.
        if (lenght == 2) offset = -Mathf.PI / 2;

        // 360 / lenght is integer division in degrees: 3 items get 120, and 7 items get 51.
        float angleOffset = Mathf.Deg2Rad * (360 / lenght);
        float x = Mathf.Sin(angleOffset * index + offset) * radius;
        float z = Mathf.Cos(angleOffset * index + offset) * radius;

        if (zIsForward)
        {
            initTransform.position = transform.position + new Vector3(x, z, 0);
        }
        else
        {
            // The cosine always drives y; the sine goes to z here and to x when zIsForward is set.
            initTransform.position = transform.position + new Vector3(0, z, x);
        }

        // From a scale of 1, each item loses scaleOffset per item past the first: 4 items with
        // scaleOffset 0.1 lose 0.3.
        initTransform.localScale = Vector3.one * (1 - (lenght - 1) * scaleOffset);
        initTransform.gameObject.SetActive(true);
    }

    public void ChangeCoin(int index)
    {
        pickupCoin.ChangeSprite(index);
    }

    public IEnumerator TravelFollowerCoinsCoroutine(int amount)
    {
        coins = new CurveAnimation[amount];
        // Spawns amount - 1 copies of pickupCoin, 0.5 / coinAmount seconds apart (about 0.033 s
        // with 15). The copy at i == amount - 2, the last one spawned, gets its trail and shards
        // turned on.
        for (int i = 0; i < amount-1; i++)
        {
            yield return new WaitForSeconds(0.5f / coinAmount);
            coins[i] = Instantiate(pickupCoin, pickupCoin.transform.parent);
            coins[i].TriggerTravel();
            if (i == amount-2) {
                print("last coin");
                coins[i].gameObject.GetComponent<PickupCoinAnimation>().trail.SetActive(true);
                coins[i].gameObject.GetComponent<PickupCoinAnimation>().shards.SetActive(true);
            }
        }
    }

    [ContextMenu("PutAway")]
    public void PutAway()
    {
        StartCoroutine(PutAwayCoroutine());
    }

    IEnumerator PutAwayCoroutine()
    {
           
        // ReverseArray swaps in place, so activatedContents itself ends up reversed. The last item
        // placed leaves first, with 0.06 s between items.
        int[] reversedContents = ReverseArray<int>(activatedContents);
        if(pickupCoin!=null)
             scaleDuration = pickupCoin.scaleDuration;
        for (int i = 0; i < reversedContents.Length; i++)
        {
            yield return new WaitForSeconds(0.06f);
            // Items with a destination travel to it; the others shrink to zero over the coin's
            // scale duration when a coin is set.
            if (PowerupArray[reversedContents[i]].finalPosGO != null)
            {
                PowerupArray[reversedContents[i]].TriggerTravel();
            }
            else
            {
                PowerupArray[reversedContents[i]].transform.DOScale(Vector3.zero, scaleDuration).SetEase(Ease.InBack);
            }
        }
        var children = frameFX.GetComponentsInChildren<ParticleSystem>(true);
        foreach (var p in children)
        {
            p.Stop();
        }

        this.amazingAnimator.SetTrigger("Travel");
        this.freeAnimator.SetTrigger("Travel");
    }

    public T[] ReverseArray<T>(T[] array)
    {
        // Swaps the ends toward the middle and returns the same array, not a copy.
        for (int i = 0, j = array.Length - 1; i < j; i++, j--)
        {
            T temp = array[j];
            array[j] = array[i];
            array[i] = temp;
        }
        return array;
    }

    [ContextMenu("Skip")]
    public void Skip()
    {
        // Marks every activated item as skipped. It reads activatedContents, so it needs a
        // populate call first.
        for (int i = activatedContents.Length-1; i >= 0 ; i--)
        {
            PowerupArray[activatedContents[i]].GetComponent<CurveAnimation>().IsSkipped = true;
        }
    }
}
