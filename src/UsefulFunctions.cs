/*
 * Scripted sequences for level 11's ladder rescue and level 13's bowl delivery, found through a
 * lazily resolved singleton. The active player comes from inAppPurchaseController on this same
 * object. gameplay.count picks which variant in ladderChild and bowlInHand matches that player.
 * Completion goes to levelManager through EnterIntoTrigger.TriggerSuccess, which starts
 * LevelManager's success sequence. The ladder calls must run in order: ActiveLadderPlayer, then
 * ClimbDown, then LadderPlayerOnFloor.
 */
using System.Collections;
using UnityEngine;


public class UsefulFunctions : MonoBehaviour
{
    [Header("Level 11")]
    /// <summary>
    /// this ladder player will handle level 11's LadderPlayer
    /// </summary>
    public GameObject ladderPlayer;
    /// <summary>
    /// Indexed by gameplay.count, so that value must be a valid index here and in bowlInHand.
    /// </summary>
    public GameObject[] ladderChild;

    public GameObject catOnTree,catOnHand,catOnGround;
    
    public Transform playerNewGroundPos;

    public LevelManager levelManager;
    EnterIntoTrigger trigger;

    bool isStopLadderPlayer;


    static UsefulFunctions _instance; // create Singleton

    public static UsefulFunctions Instance // create Singleton
    {
        get
        {
            if (_instance == null)
            {
                // Runs on first access or after the cached object is destroyed, and returns null
                // if the scene has none.
                _instance = FindObjectOfType(typeof(UsefulFunctions)) as UsefulFunctions; // find actual script object in hierarchy.

            }
            return _instance;
        }
    }



    [Header("Level 12")]
    public GameObject snowHead_OnGround;
    public GameObject snowCap_OnGround, head_OnSnowMan, cap_OnSnowMan;
    public GameObject placeHeadParticle, placeCapParticle;

    [Header("Level 13")]
    public GameObject bowlNearObject;
    public GameObject bowlParticles;
    public GameObject[] bowlInHand;
    public GameObject bowlInKitchen;


    [Header("Level 14")]
    public GameObject decorationOnWall1;
    public GameObject decorationOnWall2;
    public GameObject decorationOnGround1;
    public GameObject decorationOnGround2;
    public GameObject decos1Prtlcl,decos2Prtcl;


    void Start()
    {
        // SuccessLevel needs this assignment, so levelManager must be set before Start runs.
        trigger = levelManager;
    }


    /// <summary>
    /// The spline mover sits on ladderPlayer, while the Animator and Ikscript belong to the active
    /// variant. Setting isStopLadderPlayer is what lets LadderPlayerOnFloor act.
    /// </summary>
    public void ClimbDown()
    {
        ladderPlayer.GetComponent<SWS.splineMove>().loopType = SWS.splineMove.LoopType.pingPong;
        GetActiveLadderPlayer().GetComponent<Animator>().SetBool("climbDown", true);
        GetActiveLadderPlayer().GetComponent<Ikscript>().ikActive = true;
        isStopLadderPlayer = true;
        catOnTree.SetActive(false);
        catOnHand.SetActive(true);
    }




    public void LadderPlayerOnFloor()
    {
        // Calls made before ClimbDown, or repeated calls, are ignored because the flag is cleared
        // at the end.
        if (isStopLadderPlayer)
        {
            ladderPlayer.GetComponent<SWS.splineMove>().enabled = false;
            ladderPlayer.SetActive(false);
            // The player was hidden by ActiveLadderPlayer, and it is placed before EnablePlayer
            // shows it again.
            GetComponent<inAppPurchaseController>().getCurrentChoice().transform.position = playerNewGroundPos.transform.position;
            GetComponent<inAppPurchaseController>().getCurrentChoice().transform.rotation = playerNewGroundPos.transform.rotation;
            catOnGround.SetActive(true);
            EnablePlayer();
            SuccessLevel();
            isStopLadderPlayer = false;
        }
    }

    public GameObject GetActiveLadderPlayer()
    {
        return ladderChild[gameplay.count];
    }

    #region Player mangement
    public void DisablePlayer()
    {
        GetComponent<inAppPurchaseController>().getCurrentChoice().SetActive(false);
    }

    public void EnablePlayer()
    {
        GetComponent<inAppPurchaseController>().getCurrentChoice().SetActive(true);
    }
    #endregion

    public void ActiveLadderPlayer()
    {
        DisablePlayer();
        ladderPlayer.SetActive(true);
    }

    public void SuccessLevel()
    {
        print("SuccessLevel()");
        trigger.TriggerSuccess();
    }

    public GameObject GetActivePlayer()
    {
        return GetComponent<inAppPurchaseController>().getCurrentChoice();
    }

    public void PickMilk()
    {
        StartCoroutine(PickMilk_Coroutine());
    }

    public IEnumerator PickMilk_Coroutine()
    {
        GetActivePlayer().GetComponent<Animator>().SetTrigger("pick");
        yield return new WaitForSeconds(1f);
        // Resetting the trigger after one second keeps a leftover pick trigger from firing again
        // later.
        GetActivePlayer().GetComponent<Animator>().ResetTrigger("pick");
        bowlParticles.SetActive(true);
        bowlInHand[gameplay.count].SetActive(true);
        bowlInKitchen.SetActive(false);
        
    }

    public void DropkMilk()
    {
        StartCoroutine(DropMilk_Coroutine());
    }

    public IEnumerator DropMilk_Coroutine()
    {
        GetActivePlayer().GetComponent<Animator>().SetTrigger("pick");
        yield return new WaitForSeconds(1f);
        GetActivePlayer().GetComponent<Animator>().ResetTrigger("pick");
        bowlNearObject.SetActive(true);
        bowlInHand[gameplay.count].SetActive(false);
        // Bowl placement reports level success immediately after the one-second pick animation.
        SuccessLevel();
    }
}
