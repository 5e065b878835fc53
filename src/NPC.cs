/*
 * Moves one character along a route of waypoint transforms on a tower grid of Block components,
 * using SWS splineMove for movement and an Animator for poses. Start loads the base speed, scales
 * it by character type and game mode, and starts watchdog coroutines. newWalkPath installs a route
 * and moveOnPath starts it. Each waypoint event lands in reachPathPosition, which advances
 * walkPathIndex, updates ren, col and actualBlock, and may stop the character or start a combo.
 * Hits, death and reaching the top go through getHit, killNPC and reachTop, which report to
 * GameControll and its tower controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class NPC : MonoBehaviour
{
    public enum npcType { soldier, archer, fauno, goblin, spider };

    /// <summary>
    /// Row and column of the character's block in towerControll.blockGrid. reachPathPosition and
    /// updateToNearestBlock rewrite them as the character moves, and resetNPCPosition respawns from
    /// them.
    /// </summary>
    public int ren;
    public int col;
    /// <summary>
    /// Block the character stands on. It stays null until the first waypoint or reset, and
    /// isCaptured treats null as not captured.
    /// </summary>
    [HideInInspector]public Block actualBlock;

    public int npcID;
    public npcType typeNpc;

    /// <summary>
    /// Waypoints of the current route. Each one must be the child of a Block, because the code
    /// reads parent.GetComponent&lt;Block&gt;(). Its tag also picks the pose in selectAnimation.
    /// walkPathIndex is the last waypoint reached and is 0 after newWalkPath.
    /// </summary>
    Transform[] walkPath;
    int walkPathIndex;

    public GameControll.gamplayType typeGameplay;
    /// <summary>
    /// Holds the SWS.PathManager whose waypoints newWalkPath replaces. disablePath deactivates it.
    /// </summary>
    public Transform wayPoint;

    public Transform npcModel;
    public Animator npcModelAnimator;

    [HideInInspector] public bool winner;

    public AudioClip deathSound;
    public Transform deathParticles;

    public AudioClip winSound;

    public Transform winParticles;

    public AudioClip surviveSound;
    public Transform surviveHitParticle;

    public AudioClip walkSound;
    public AudioClip scaleSound;
    public AudioClip jumpSound;

    public Transform spawnPoint;

    /// <summary>
    /// The default is overwritten by loadDataBase in Start before the type multipliers apply.
    /// moveOnPath copies the current value into splineMove on every start.
    /// </summary>
    float speed = 3;

    /// <summary>
    /// getHit subtracts from this and kills the character at zero or below.
    /// </summary>
    public int hitPoints = 1;

    public Material portrait;

    /// <summary>
    /// triggerCombo plays the combo only when tmpCollection is at least comboMin, and afterwards
    /// always resets tmpCollection to 0.
    /// </summary>
    public int comboMin = 6;
    public Neddle npcMarker;
    [HideInInspector] public int tmpCollection;
    /// <summary>
    /// Polled every 0.1 s. A y position below 0 triggers resetNPCPosition.
    /// </summary>
    public Transform actualPosition;

    public Material webMaterial;
    public Transform webParticle;

    /// <summary>
    /// Set once ren reaches the top row, getRen() - 1.
    /// </summary>
    [HideInInspector]public bool reachTopFlag;

    /// <summary>
    /// When set, a surviving hit flies this piece off along expelPoints instead of resetting the
    /// model scale.
    /// </summary>
    public Transform ironCladPiece;
    public Transform[] expelPoints;
    Vector3[] expelPath;

    private bool secondBlockPatch;

    private void Start()
    {
        // Must run before the multipliers below, since setSpeed scales the loaded speed; for
        // example, a base of 2 in Conquer gives a fauno movement speed 3 and animator speed 2.
        loadDataBase();

        if (GameControll.instance != null)
        {
            typeGameplay = GameControll.instance.typeGameplay;

            // In Conquer, fauno moves at 1.5x, spider at 1.2x and the rest at 1x, with the walk
            // clip. In other modes only fauno and spider change and the scale clip is used.
            if (typeGameplay == GameControll.gamplayType.Conquer)
            {
                StartCoroutine(triggerIdle2());

                if (typeNpc == npcType.fauno)
                {
                    setSpeed(speed * 1.5f, 2f);
                }
                else if (typeNpc == npcType.spider)
                {
                    setSpeed(speed * 1.2f, 1.5f);
                }
                else
                {
                    setSpeed(speed * 1f, 1.5f);
                }

                transform.GetComponent<AudioSource>().clip = walkSound;
            }
            else
            {
                if (typeNpc == npcType.fauno)
                {
                    setSpeed(speed * 1.2f, 1f);
                }

                if (typeNpc == npcType.spider)
                {
                    setSpeed(speed * 1.2f, 1.5f);
                }

                transform.GetComponent<AudioSource>().clip = scaleSound;
            }
        }

        // walkPath is only assigned in newWalkPath, so this reinstalls a route set before Start.
        // That resets the index to 0 and rebinds the events.
        if (walkPath != null && walkPath.Length > 0)
        {
            newWalkPath(walkPath);
        }

        // moveOnPath does nothing while the model collider is off, so the character cannot start
        // moving during the first half second.
        StartCoroutine(addCollider());
        StartCoroutine(resetPositionCoroutine());
    }

    public void setSpeed(float movementSpeed, float animationSpeed)
    {
        speed = movementSpeed;
        npcModelAnimator.speed = animationSpeed;
    }

    IEnumerator addCollider()
    {
        // Also used after a surviving hit, so the collider, and with it moveOnPath, comes back
        // after 0.5 s.
        yield return new WaitForSeconds(0.5f);
        npcModel.gameObject.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// Runs until the object is destroyed, because after each 0.1 s wait it starts a fresh copy of
    /// itself.
    /// </summary>
    IEnumerator resetPositionCoroutine()
    {
        if (actualPosition.position.y < 0)
        {
            resetNPCPosition();
        }
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(resetPositionCoroutine());
    }

    public void resetNPCPosition()
    {
        // Snaps the model to the walkPoint of the block at ren, col. updateToNearestBlock may then
        // move ren and col one waypoint ahead. npcChar is set to this character before a new route
        // is requested from that cell and started.
        actualBlock = GameControll.instance.towerControll.blockGrid[ren, col].GetComponent<Block>();
        npcModel.position = actualBlock.walkPoint.position;
        npcModel.LookAt(actualBlock.transform);
        updateToNearestBlock();
        GameControll.instance.towerControll.npcChar = transform;
        newWalkPath(GameControll.instance.towerControll.findInvaderPath(ren,col));
        moveOnPath();
    }

    void loadDataBase()
    {
        // Picks the npcBaseSpeed value from the Conquer or Defend level table by game mode.
        if (GameControll.instance.typeGameplay == GameControll.gamplayType.Conquer)
            speed = GameControll.instance.dataBase.getDataForLevelConquer("npcBaseSpeed");
       else
            speed = GameControll.instance.dataBase.getDataForLevelDefend("npcBaseSpeed");
    }

    public void newWalkPath(Transform[] newPath)
    {
        // This must run while walkPath still holds the old array, because cleanOldPath clears
        // events up to the old route's length. After installing, the spline is stopped and
        // rewound, so nothing moves until moveOnPath.
        cleanOldPath();

        walkPath = newPath;
        walkPathIndex = 0;

        wayPoint.GetComponent<SWS.PathManager>().waypoints = walkPath;

        npcModel.GetComponent<SWS.splineMove>().SetPath(wayPoint.GetComponent<SWS.PathManager>());


        setPathEvents();
        npcModel.GetComponent<SWS.splineMove>().Stop();

        npcModel.GetComponent<SWS.splineMove>().ResetToStart();
    }

    public void cleanOldPath()
    {
        if (walkPath != null)
        {
            // Removes every listener from the first walkPath.Length splineMove events, so handlers
            // bound for the old route don't stack on the new one.
            for (int i = 0; i < walkPath.Length; i++)
            {
                UnityEngine.Events.UnityEvent unityEvent = npcModel.GetComponent<SWS.splineMove>().events[i];

                unityEvent.RemoveAllListeners();
            }
        }
    }

    public void setPathEvents()
    {
        if (walkPath != null)
        {
            // One listener per waypoint event. Each calls reachPathPosition, which decides
            // progress by comparing distances to the current and next waypoints.
            for (int i = 0; i < walkPath.Length; i++)
            {
                UnityEngine.Events.UnityEvent unityEvent = npcModel.GetComponent<SWS.splineMove>().events[i];

                unityEvent.AddListener(() => { reachPathPosition(i); });
            }
        }
    }

    public void moveOnPath()
    {
        // Moves only when the collider is enabled and the current block's capturedNPC is not this
        // character. walkPath must be non-null here.
        if (npcModel.gameObject.GetComponent<Collider>().enabled && !isCaptured())
        {
            // In Conquer, a route whose first and last entries are the same transform, on a block
            // with open set, kills the character instead of moving it.
            if (GameControll.instance.typeGameplay == GameControll.gamplayType.Conquer && walkPath[walkPathIndex].parent.GetComponent<Block>().open && walkPath[0] == walkPath[walkPath.Length - 1])
            {
                killNPC();
            }
            else
            {
                npcModel.GetComponent<SWS.splineMove>().speed = this.speed;

                npcModel.GetComponent<SWS.splineMove>().StartMove();
                setAnimation();
            }
        }
    }

    public bool isCaptured()
    {
        // True only when actualBlock exists and its capturedNPC is this transform.
        if (actualBlock != null)
        {
            if (actualBlock.capturedNPC != null)
            {
                if (actualBlock.capturedNPC == transform)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public void getHit(int hitPower)
    {
        // For example, hitPoints 2 and hitPower 1 leave 1, so the character survives: collider off
        // for 0.5 s, hit effects, armor or scale handling, then forceStand. Movement stays paused
        // until moveOnPath is called again.
        hitPoints -= hitPower;
        if (hitPoints <= 0)
        {
            killNPC();
        }
        else
        {
            npcModel.gameObject.GetComponent<Collider>().enabled = false;
            StartCoroutine(addCollider());
            Instantiate(surviveHitParticle, spawnPoint.position, Quaternion.identity);

            if (surviveSound != null)
            {
                AudioSource.PlayClipAtPoint(surviveSound, GameControll.instance.soundControll.transform.position);
            }

            if (ironCladPiece != null)
            {
                expelHelmet();
            }
            else
            {
                npcModel.localScale = new Vector3(1, 1, 1);
            }

            forceStand();
        }
    }

    public void killNPC()
    {
        // The work runs in a coroutine, so the object lives 0.1 s past the bookkeeping before
        // Destroy.
        StartCoroutine(killNPCCorutine());
    }



    public void spawnUpdateConditionParticle()
    {
        // Spawns the effect at the character and tweens it to the HUD win-condition position over
        // delayForUpdate, with InQuart easing.
        Transform updtConditionFx = Instantiate(GameControll.instance.vfxControll.updateConditionPrefab, transform.position, Quaternion.identity);

        updtConditionFx.DOMove(GameControll.instance.cameraControll.gameHuds.winConditionsPosition(), GameControll.instance.cameraControll.gameHuds.delayForUpdate).SetEase(DG.Tweening.Ease.InQuart);
    }

    private IEnumerator killNPCCorutine()
    {
        // Counts a voodie challenge and achievement, and decrements leftChars. The "chars" win
        // condition gets one update, and a particle appears only when that update returns true.
        GameControll.instance.challengeCounter(WinCondition.conditionType.voodie);
        GameControll.instance.dataBase.achivementAddVoodie();

        GameControll.instance.cameraControll.gameHuds.tigerControl.playKill();

        GameControll.instance.leftChars--;

        if (GameControll.instance.dataBase.updateWinCondition("chars", 1))
        {
            spawnUpdateConditionParticle();
        }

        // Disabled before notifying the tower, so the dying character cannot be hit again.
        npcModel.GetComponent<Collider>().enabled = false;
        GameControll.instance.towerControll.aNpcDie(this.gameObject);

        AudioSource.PlayClipAtPoint(deathSound, GameControll.instance.soundControll.transform.position);

        // Particles go at spawnPoint when the marker's needle is off, or at the marker when it is
        // on. With no marker, none are spawned.
        if (npcMarker != null && !npcMarker.neddleIsOn)
            Instantiate(deathParticles, spawnPoint.position, Quaternion.identity);
        else if (npcMarker != null)
            Instantiate(deathParticles, npcMarker.transform.position, Quaternion.identity);

        if (npcMarker != null)
        {
            npcMarker.needleOff();
        }

        // Stops the spline and hides the waypoint holder before checkDangerousNPC runs and the
        // object is destroyed.
        disablePath();

        GameControll.instance.towerControll.checkDangerousNPC();

        yield return new WaitForSeconds(0.1f);

        Destroy(this.gameObject);
    }

    public void reachTop()
    {
        // winner is read by reachPathPosition to disable the path at the final waypoint. Only
        // outside Conquer does reaching the top also decrement leftChars.
        GameControll.instance.winChars++;

        StartCoroutine(winNPCCorutine());
        winner = true;

        if (GameControll.instance.typeGameplay == GameControll.gamplayType.Conquer)
        {

        }
        else
        {
            GameControll.instance.leftChars--;
        }
    }

    private IEnumerator winNPCCorutine()
    {
        // After 0.1 s this tells the tower and plays the sound and spawn effect. It hides the
        // model 0.2 s later and stops the looping audio after 1 s more. The GameObject itself is
        // not destroyed here.
        yield return new WaitForSeconds(0.1f);

        GameControll.instance.towerControll.aNpcReachTop(this.gameObject);

        AudioSource.PlayClipAtPoint(winSound, GameControll.instance.soundControll.transform.position);

        Instantiate(GameControll.instance.vfxControll.voodieSpawn, this.spawnPoint.position, Quaternion.Euler(new Vector3(-90f, 0.0f, 0.0f)));


        yield return new WaitForSeconds(0.2f);
        npcModel.gameObject.SetActive(false);


        yield return new WaitForSeconds(1f);

        this.transform.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Sets the win animator bool after timeToWait seconds.
    /// </summary>
    public void winSecuenceByTime(float timeToWait)
    {
        StartCoroutine(winSecuenceCoroutine(timeToWait));
    }

    private IEnumerator winSecuenceCoroutine(float timeToWait)
    {
        yield return new WaitForSeconds(timeToWait);
        winSecuence();
    }


    public void winSecuence()
    {
        npcModelAnimator.SetBool("win", true);
    }

    public void looseSecuence()
    {
        npcModelAnimator.SetBool("loose", true);
    }

    public void reachPathPosition(int pathPos)
    {
        // Requires a next waypoint. The index advances only when the model is nearer the next
        // waypoint than the current one. For example, at index 2, being 0.3 from waypoint 3 and
        // 1.2 from waypoint 2 moves the index to 3; otherwise the event changes nothing.
        if (walkPath != null && walkPath.Length > 0 && walkPathIndex < walkPath.Length - 1)
        {
            if (Vector3.Distance(npcModel.position, walkPath[walkPathIndex + 1].position) < Vector3.Distance(npcModel.position, walkPath[walkPathIndex].position) && !secondBlockPatch)
            {
                walkPathIndex++;

                // In Defend, the character turns to face the new block when the column changes.
                if (GameControll.instance.typeGameplay == GameControll.gamplayType.Defend && col != walkPath[walkPathIndex].parent.GetComponent<Block>().col)
                {
                    npcModel.LookAt(walkPath[walkPathIndex].parent);
                }

                // Entering a different block below the top row stops the character with
                // forceStand. Entering the top row does not.
                if (ren != walkPath[walkPathIndex].parent.GetComponent<Block>().ren || col != walkPath[walkPathIndex].parent.GetComponent<Block>().col)
                {
                    if (walkPath[walkPathIndex].parent.GetComponent<Block>().ren < GameControll.instance.towerControll.getRen() - 1)
                    {
                        forceStand(); //Parche para que no se quede llendo a pelo al llegar al modulo superior
                    }
                }

                // ren, col and actualBlock follow the block of the waypoint just reached.
                ren = walkPath[walkPathIndex].parent.GetComponent<Block>().ren;
                col = walkPath[walkPathIndex].parent.GetComponent<Block>().col;

                if (ren == GameControll.instance.towerControll.getRen() - 1)
                {
                    reachTopFlag = true;
                }

                actualBlock = walkPath[walkPathIndex].parent.GetComponent<Block>();

                // A spider fires the web on the block directly below when that block has webReady
                // set. The ren > 0 check keeps the index in range.
                if (typeNpc == npcType.spider && ren > 0 && GameControll.instance.towerControll.blockGrid[ren - 1, col].GetComponent<Block>().webReady) // Para que teja tile bajo los pies
                {
                    GameControll.instance.towerControll.blockGrid[ren - 1, col].GetComponent<Block>().fireWeb(webMaterial, webParticle);
                }

                // Within the last two waypoints, for example indices 4 and 5 of a six-entry route,
                // a combo check starts. At the final index, a winner also disables the path.
                if (walkPathIndex >= walkPath.Length - 2)
                {
                    if (winner && walkPathIndex >= walkPath.Length - 1)
                    {
                        disablePath();
                    }

                    StartCoroutine(triggerCombo());
                }
            }

            if (secondBlockPatch)
            {
                secondBlockPatch = false;

                forceStand();
            }
        }
    }

    public void updateToNearestBlock()
    {
        // Switches ren and col to the next waypoint's block when spawnPoint is nearer that block's
        // mesh than the current one. With no next waypoint the distance stays float.MaxValue, so
        // nothing switches.
        float distFromSpawn = Vector3.Distance(spawnPoint.position, GameControll.instance.towerControll.blockGrid[ren, col].GetComponent<Block>().blockMesh.position);
        float distFromnextSpawn = float.MaxValue;
        if (walkPath != null)
        {
            if (walkPathIndex + 1 < walkPath.Length)
            {
                distFromnextSpawn = Vector3.Distance(spawnPoint.position, walkPath[walkPathIndex + 1].parent.GetComponent<Block>().blockMesh.position);
            }

            if (distFromnextSpawn < distFromSpawn)
            {
                ren = walkPath[walkPathIndex+ 1 ].parent.GetComponent<Block>().ren;
                col = walkPath[walkPathIndex + 1].parent.GetComponent<Block>().col;
            }
        }
    }

    public void setAnimation()
    {
        // Each branch sets exactly one movement bool true and clears the rest. Moving states set
        // exitIdle2 and exitCombo so those states are left.
        string animationName = selectAnimation();

        if (animationName == "idle")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", false);
            
            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", false);

            // Idle clears every flag, including the exits, and stops the looping audio.
            transform.GetComponent<AudioSource>().Stop();
        }
        else if (animationName == "walk")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", true);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);

            // The looping clip starts only when the block is not occluded and the clip is not
            // already playing, so repeated calls don't restart it.
            if (!actualBlock.isOcluded() && !transform.GetComponent<AudioSource>().isPlaying)
            {
                transform.GetComponent<AudioSource>().Play();
            }
        }
        else if (animationName == "climb")
        {
            npcModelAnimator.SetBool("climb", true);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);

            // Climb, jump and fall stop the looping clip. Jump and fall instead play jumpSound
            // once when not occluded.
            transform.GetComponent<AudioSource>().Stop();
        }
        else if (animationName == "jump")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", true);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);

            transform.GetComponent<AudioSource>().Stop();

            if (!actualBlock.isOcluded())
            {
                AudioSource.PlayClipAtPoint(jumpSound, GameControll.instance.soundControll.transform.position);
            }
        }
        else if (animationName == "fall")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", true);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);

            transform.GetComponent<AudioSource>().Stop();

            if (!actualBlock.isOcluded())
            {
                AudioSource.PlayClipAtPoint(jumpSound, GameControll.instance.soundControll.transform.position);
            }
        }
        else if (animationName == "scale")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scale", true);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);



            if (!actualBlock.isOcluded() && !transform.GetComponent<AudioSource>().isPlaying)
            {
                transform.GetComponent<AudioSource>().Play();
            }
        }
        else if (animationName == "scaleLR")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", true);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", false);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);

            if (!actualBlock.isOcluded() && !transform.GetComponent<AudioSource>().isPlaying)
            {
                transform.GetComponent<AudioSource>().Play();
            }
        }
        else if (animationName == "idle2")
        {
            npcModelAnimator.SetBool("climb", false);
            npcModelAnimator.SetBool("walk", false);
            npcModelAnimator.SetBool("jump", false);
            npcModelAnimator.SetBool("fall", false);
            npcModelAnimator.SetBool("scale", false);
            npcModelAnimator.SetBool("scaleLR", false);
            npcModelAnimator.SetBool("scaleIdle", false);

            npcModelAnimator.SetBool("idle2", true);
            npcModelAnimator.SetBool("exitIdle2", true);

            npcModelAnimator.SetBool("combo", false);
            npcModelAnimator.SetBool("exitCombo", true);

            if (!actualBlock.isOcluded() && !transform.GetComponent<AudioSource>().isPlaying)
            {
                transform.GetComponent<AudioSource>().Play();
            }
        }
    }

    public string selectAnimation()
    {
        // Reads the tag of the waypoint just reached, and returns idle when there is no next
        // waypoint. A repeated transform in the route (next == previous) means a pause: Stand then
        // gives idle, Walk falls through to idle, and Grab gives walk instead of climb. Unknown
        // tags give idle.
        if (walkPath != null && walkPath.Length > walkPathIndex + 1)
        {
            Transform previous = walkPath[walkPathIndex];
            Transform next = walkPath[walkPathIndex + 1];


            if (previous.tag == "Walk" && next != previous)
            {
                return "walk";
            }

            if (previous.tag == "Climb")
            {
                return "climb";
            }

            if (previous.tag == "Jump")
            {
                return "jump";
            }

            if (previous.tag == "Fall")
            {
                return "fall";
            }

            // This check must come before the plain Stand check, or Stand would always return
            // idle.
            if (previous.tag == "Stand" && next != previous)
            {
                return "walk";
            }

            if (previous.tag == "Stand")
            {
                return "idle";
            }

            if (previous.tag == "Grab" && next != previous)
            {
                return "climb";
            }

            if (previous.tag == "Grab")
            {
                return "walk";
            }

            if (previous.tag == "Scale")
            {
                return "scale";
            }

            if (previous.tag == "ScaleLR")
            {
                return "scaleLR";
            }

            return "idle";
        }

        return "idle";
    }

    public Block getFinalPathElementPos()
    {
        // Returns the Block holding the last waypoint, or null when there is no route.
        if (walkPath != null && walkPath.Length > 0)
        {
            return walkPath[walkPath.Length - 1].parent.GetComponent<Block>();
        }
        else
            return null;
    }

    IEnumerator triggerIdle2()
    {
        // Pulses idle2 for 0.5 s, then restarts itself, so it repeats every 10 + npcID + 0.5 s;
        // for example, npcID 3 gives a pulse every 13.5 s. It is started only in Conquer.
        yield return new WaitForSeconds(10 + npcID);
        npcModelAnimator.SetBool("idle2", true);
        yield return new WaitForSeconds(0.5f);
        npcModelAnimator.SetBool("idle2", false);

        StartCoroutine(triggerIdle2());
    }

    IEnumerator triggerCombo()
    {
        // With the default comboMin of 6, the combo plays only after 6 or more collections. The
        // combo bool is always cleared and tmpCollection reset, even when nothing played.
        if (tmpCollection >= comboMin)
        {
            yield return new WaitForSeconds(0.5f);
            npcModelAnimator.SetBool("combo", true);

            if (!actualBlock.isOcluded())
            {
                Instantiate(winParticles, npcModel.position, Quaternion.Euler(new Vector3(-90, 0, 0)));
            }
            yield return new WaitForSeconds(0.5f);

            if (!actualBlock.isOcluded())
            {
                AudioSource.PlayClipAtPoint(winSound, GameControll.instance.soundControll.transform.position);
            }
        }

        yield return new WaitForSeconds(0.1f);

        npcModelAnimator.SetBool("combo", false);

        tmpCollection = 0;
    }

    public void disablePath()
    {
        // Unlike pauseMovement, this also deactivates the waypoint holder.
        wayPoint.gameObject.SetActive(false);
        npcModel.GetComponent<SWS.splineMove>().Stop();
    }

    public void pauseMovement()
    {
        npcModel.GetComponent<SWS.splineMove>().Stop();
    }

    public void forceStand()
    {
        // Leaves the pose in scale and scaleIdle with every other flag cleared. It stops the
        // spline and pauses, rather than stops, the audio.
        npcModelAnimator.SetBool("climb", false);
        npcModelAnimator.SetBool("walk", false);
        npcModelAnimator.SetBool("jump", false);
        npcModelAnimator.SetBool("fall", false);
        npcModelAnimator.SetBool("scale", true);
        npcModelAnimator.SetBool("scaleLR", false);
        npcModelAnimator.SetBool("scaleIdle", true);

        npcModelAnimator.SetBool("idle2", false);
        npcModelAnimator.SetBool("exitIdle2", false);

        npcModelAnimator.SetBool("combo", false);
        npcModelAnimator.SetBool("exitCombo", false);

        pauseMovement();

        transform.GetComponent<AudioSource>().Pause();
    }

    public void expelHelmet()
    {
        if (expelPoints != null && expelPoints.Length > 0)
        {
            // Copies the world positions of expelPoints, then tweens the piece through them on a
            // Catmull-Rom path over 2 s with resolution 5, spinning it 580 degrees around x.
            expelPath = new Vector3[expelPoints.Length];

            for (int i = 0; i < expelPoints.Length; i++)
            {
                expelPath[i] = expelPoints[i].position;
            }
        }

        ironCladPiece.DOPath(expelPath, 2, PathType.CatmullRom, PathMode.Full3D, 5).OnComplete(delegate { deleteHelmet(); }).SetEase(Ease.Linear);
        ironCladPiece.DOLocalRotate(new Vector3(580, 0, 0), 2, RotateMode.FastBeyond360);
    }

    public void deleteHelmet()
    {
        // Deactivates the piece rather than destroying it, so it stays in the hierarchy.
        ironCladPiece.gameObject.SetActive(false);
    }
}
