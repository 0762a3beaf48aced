/*
 * Sets up and completes fifteen levels. A LevelX method moves the player chosen in Start to that
 * level's start marker, activates the level's object and specifics groups, and writes the start
 * and instruction texts. From level two on, it also stores the specifics group for
 * getLevelSpecifics. Mid-level progress arrives through Triggered, which reads
 * LevelState.CurrentLevel and switches that level's specifics to their second stage. Completion
 * arrives through Success, called directly or through the EnterIntoTrigger interface, and ends in
 * LevelState.MakelevelCleared after a short celebration. Start must run before any LevelX call,
 * because each of them moves the cached player.
 */
using Doozy.Engine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utiltiy;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// EnterIntoTrigger lets trigger and helper scripts report progress through an interface reference.
/// TriggerSuccess is implemented explicitly, so only callers holding that interface type can reach
/// it.
/// </summary>
public class LevelManager : MonoBehaviour, EnterIntoTrigger
{
	/// <summary>
	/// Each level uses the same three slots: a marker whose position becomes the player's start
	/// point, an object group, and a specifics group. For levels 2 to 10, Triggered swaps the first
	/// two children of the specifics group.
	/// </summary>
	[Header("Level One Items")]
	public GameObject m_l1playerPosition;
	public GameObject m_l1Objects;
	public GameObject m_l1Specifics;

	[Header("Level Two Items")]
	public GameObject m_l2playerPosition;
	public GameObject m_l2Objects;
	public GameObject m_l2Specifics;

	[Header("Level Three Items")]
	public GameObject m_l3PlayerPosition;
	public GameObject m_l3Objects;
	public GameObject m_l3Specifics;

	[Header("Level Four Items")]
	public GameObject m_l4PlayerPosition;
	public GameObject m_l4Objects;
	public GameObject m_l4Specifics;

	[Header("Level Five Items")]
	public GameObject m_l5PlayerPosition;
	public GameObject m_l5Objects;
	public GameObject m_l5Specifics;

	[Header("Level Six Items")]
	public GameObject m_l6PlayerPosition;
	public GameObject m_l6Objects;
	public GameObject m_l6Specifics;
	/// <summary>
	/// Deactivated by LevelSix when that level starts; no other level touches it.
	/// </summary>
	public GameObject m_l6tableCover;

	[Header("Level Seven Items")]
	public GameObject m_l7playerPosition;
	public GameObject m_l7Objects;
	public GameObject m_l7Specifics;

	[Header("Level Eight Items")]
	public GameObject m_l8playerPosition;
	public GameObject m_l8Objects;
	public GameObject m_l8Specifics;

	[Header("Level Nine Items")]
	public GameObject m_l9playerPosition;
	public GameObject m_l9Objects;
	public GameObject m_l9Specifics;

	[Header("Level Ten Items")]
	public GameObject m_l10playerPosition;
	public GameObject m_l10Objects;
	public GameObject m_l10Specifics;

	/// <summary>
	/// Filled once in Start from inAppPurchaseController.getCurrentChoice. Every LevelX method and
	/// successWait dereference it, so calling them before Start throws a NullReferenceException.
	/// </summary>
	GameObject m_groundPlayer;

	[Header("Level Eleven Items")]
	public GameObject m_l11playerPosition;
	public GameObject m_l11Objects;
	public GameObject m_l11Specifics;

	[Header("Level Twelve Items")]
	public GameObject m_l12playerPosition;
	public GameObject m_l12Objects;
	public GameObject m_l12Specifics;

	[Header("Level Thirteen Items")]
	public GameObject m_l13playerPosition;
	public GameObject m_l13Objects;
	public GameObject m_l13Specifics;

	[Header("Level Fourteen Items")]
	public GameObject m_l14playerPosition;
	public GameObject m_l14Objects;
	public GameObject m_l14Specifics;

	[Header("Level Fifteen Items")]
	public GameObject m_l15playerPosition;
	public GameObject m_l15Objects;
	public GameObject m_l15Specifics;



	[Header("Others")]
	public GameObject m_GameManager;
	/// <summary>
	/// Switched off by Tutorial, failwindow and successWait. It is switched back on by showPlayerUI
	/// and by TutorialWait when the Tutorial preference is 1.
	/// </summary>
	public GameObject m_CFPP;
	public AudioClip SuccessAudio;
	public GameObject SuccessParticles;
	public GameObject m_SecondaryHud;
	public Text m_StartText;
	public Text m_InsText;
	/// <summary>
	/// Set only by Triggered for levels 5 and 10. It stays null until then and keeps its last value
	/// afterwards.
	/// </summary>
	GameObject m_Fire;

	/// <summary>
	/// The specifics group of the most recently started level. It is written by LevelTwo through
	/// LevelFifteen; LevelOne leaves it unchanged.
	/// </summary>
	GameObject CLevelSpecifics;

	string m_CarName = string.Empty;

	const int PLAYER = 10; // layer mask

	int m_CurrentCarCounter;
	int m_totalKill;
	bool readytoGo,islevelEnded,isSpawning,CarDestroyCounter,arrowcall,countSpecificCar,called;
	float time = 250f;

	#region Unity Functions
	private void Start()
	{
		m_groundPlayer = m_GameManager.GetComponent<inAppPurchaseController>().getCurrentChoice();
	}
	#endregion

	// called when level starts
	public void LevelOne()
    {
		// Each LevelX method keeps the same order: move the player to the level's marker, activate
		// the level's groups, then set both texts.
		m_groundPlayer.transform.position = m_l1playerPosition.transform.position;
		m_l1Objects.SetActive(true);
		m_l1Specifics.SetActive(true);

		m_StartText.text = "Find and get a book from book shelf!";
		m_InsText.text = "book shelf is in launch, look for book there!";
    }

	public void LevelTwo()
    {
		m_groundPlayer.transform.position = m_l2playerPosition.transform.position;
		m_l2Objects.SetActive(true);
		m_l2Specifics.SetActive(true);
		m_StartText.text = "Help your sister with cooking something!";
		m_InsText.text = "Take pan from shelf, put it on Oven and Cook something great!";
		// Stored so getLevelSpecifics returns the active level's specifics group to callers.
		CLevelSpecifics = m_l2Specifics;
	}

	public void LevelThree()
    {
		m_groundPlayer.transform.position = m_l3PlayerPosition.transform.position;
		m_l3Specifics.SetActive(true);
		m_l3Objects.SetActive(true);
		m_StartText.text = "Your Pet is hungry, bring him some food from kitchen!";
		m_InsText.text = "Go to Kitchen, there will a bowl with dog food, bring it to dog!";
		CLevelSpecifics = m_l3Specifics;
	}

	public void LevelFour()
    {
		m_groundPlayer.transform.position = m_l4PlayerPosition.transform.position;
		m_l4Specifics.SetActive(true);
		m_l4Objects.SetActive(true);
		m_StartText.text = "Your neighbour needs a knife, take it from kitchen and give it to her at door!";
		m_InsText.text = "Your neighbour needs a knife, take it from kitchen and give it to her at house door!";
		CLevelSpecifics = m_l4Specifics;
	}

	public void LevelFive()
	{
		m_groundPlayer.transform.position = m_l5PlayerPosition.transform.position;
		m_l5Specifics.SetActive(true);
		m_l5Objects.SetActive(true);
		m_StartText.text = "Your oven is on fire, find Fire Extinguisher and put out fire!";
		m_InsText.text = "Find a Fire Extinguisher from corridor to lawn, take it and put out fire!";
		CLevelSpecifics = m_l5Specifics;
	}

	public void LevelSix()
    {
		m_groundPlayer.transform.position = m_l6PlayerPosition.transform.position;
		m_l6Specifics.SetActive(true);
		m_l6Objects.SetActive(true);
		// Level six is the only level that also hides an object when it starts.
		m_l6tableCover.SetActive(false);
		m_StartText.text = "Outdoor clothes are getting dirty, take them to washer and wash them!";
		m_InsText.text = "Get cover cloth of table in lawn, bring it to washer and wash it!";
		CLevelSpecifics = m_l6Specifics;
	}

	public void LevelSeven()
    {
		m_groundPlayer.transform.position = m_l7playerPosition.transform.position;
		m_l7Objects.SetActive(true);
		m_l7Specifics.SetActive(true);
		m_StartText.text = "Cook pasta for your nephew and niece!";
		m_InsText.text = "Go to kitchen, take pan from shelf, put it on Oven and Cook something great!";
		CLevelSpecifics = m_l7Specifics;
	}

	public void LevelEight()
	{
		m_groundPlayer.transform.position = m_l8playerPosition.transform.position;
		m_l8Specifics.SetActive(true);
		m_l8Objects.SetActive(true);
		m_StartText.text = "Your nephew and niece are hungry, bring them some food from kitchen!";
		m_InsText.text = "Go to Kitchen, find food there and bring it to kids!";
		CLevelSpecifics = m_l8Specifics;
	}

	public void LevelNine()
	{
		m_groundPlayer.transform.position = m_l9playerPosition.transform.position;
		m_l9Specifics.SetActive(true);
		m_l9Objects.SetActive(true);
		m_StartText.text = "Your neighbour needs some cheese, take it from kitchen and give it to her!";
		m_InsText.text = "Your neighbour needs some cheese, take it from kitchen and give it to her!";
		CLevelSpecifics = m_l9Specifics;
	}

	public void LevelTen()
	{
		m_groundPlayer.transform.position = m_l10playerPosition.transform.position;
		m_l10Specifics.SetActive(true);
		m_l10Objects.SetActive(true);
		m_StartText.text = "Your oven is on fire, find Fire Extinguisher and put out fire!";
		m_InsText.text = "Find a Fire Extinguisher from corridor to lawn, take it and put out fire!";
		CLevelSpecifics = m_l10Specifics;
	}

	public void LevelEleven()
    {
		m_groundPlayer.transform.position = m_l11playerPosition.transform.position;
		m_l11Specifics.SetActive(true);
		m_l11Objects.SetActive(true);
		m_StartText.text = "Your Cat is on the Tree go and bring her Back!";
		m_InsText.text = "Your Cat is on the Tree go and bring her back!";
		CLevelSpecifics = m_l11Specifics;
	}

	public void LevelTwelve()
    {
		m_groundPlayer.transform.position = m_l12playerPosition.transform.position;
		m_l12Specifics.SetActive(true);
		m_l12Objects.SetActive(true);
		m_StartText.text = "help your niece and nephew for making snowman!";
		m_InsText.text = "help your niece and nephew for making snowman!";
		CLevelSpecifics = m_l12Specifics;
	}

	public void LevelThirteen()
    {
		m_groundPlayer.transform.position = m_l13playerPosition.transform.position;
		m_l13Specifics.SetActive(true);
		m_l13Objects.SetActive(true);
		m_StartText.text = "Your Pet is hungry, bring him some food from kitchen!";
		m_InsText.text = "Your Pet is hungry, bring him some food from kitchen!!";
		CLevelSpecifics = m_l13Specifics;
	}

	public void LevelFourteen()
	{
		m_groundPlayer.transform.position = m_l14playerPosition.transform.position;
		m_l14Specifics.SetActive(true);
		m_l14Objects.SetActive(true);
		m_StartText.text = "Decorate Your Room for Christmas!";
		m_InsText.text = "Decorate Your Room for Christmas!";
		CLevelSpecifics = m_l14Specifics;
	}

	public void LevelFifteen()
	{
		m_groundPlayer.transform.position = m_l15playerPosition.transform.position;
		m_l15Specifics.SetActive(true);
		m_l15Objects.SetActive(true);
		m_StartText.text = "Your neighbour needs a knife, take it from kitchen and give it to her at door!";
		m_InsText.text = "Your neighbour needs a knife, take it from kitchen and give it to her at door!";
		CLevelSpecifics = m_l15Specifics;
	}




	void hidePlayerUI()
    {
		m_SecondaryHud.SetActive(false);
		m_CFPP.SetActive(false);
	}

	void showPlayerUI()
    {
		m_SecondaryHud.SetActive(true);
		m_CFPP.SetActive(true);
	}

	/// <summary>
	/// Failure here only hides the control rig and sets GameManagerMaster's isfailed flag.
	/// </summary>
	void failwindow()
	{
		m_CFPP.SetActive(false);
		m_GameManager.GetComponent<GameManagerMaster>().isfailed = true;
	}


	/// <summary>
	/// Runs successWait as a coroutine, so the level is marked cleared about three seconds after
	/// this returns. A second call in that window starts another sequence, which also calls
	/// LevelState.MakelevelCleared.
	/// </summary>
	public void Success()
	{
		StartCoroutine(successWait());
	}

	/// <summary>
	/// Hides child 0 and shows child 1 of the current level's specifics group, choosing the level
	/// from LevelState.CurrentLevel. Any level outside 2 to 10 matches no branch, so the call does
	/// nothing there. TriggerLevelEnd calls this through its EnterIntoTrigger reference.
	/// </summary>
	public void Triggered()
    {
		if(LevelState.CurrentLevel == 2)
        {
			m_l2Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l2Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }
		else if(LevelState.CurrentLevel == 3)
        {
			m_l3Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l3Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }
		else if(LevelState.CurrentLevel == 4)
        {
			m_l4Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l4Specifics.transform.GetChild(1).gameObject.SetActive(true);
        }
		else if(LevelState.CurrentLevel == 5)
        {
			m_l5Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l5Specifics.transform.GetChild(1).gameObject.SetActive(true);

			// Caches the second child of the newly shown stage as m_Fire for getFire. Level 10
			// uses the same child path.
			m_Fire = m_l5Specifics.transform.GetChild(1).transform.GetChild(1).gameObject;

		}
		else if(LevelState.CurrentLevel == 6)
        {
			m_l6Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l6Specifics.transform.GetChild(1).gameObject.SetActive(true);

        }
		else if(LevelState.CurrentLevel == 7)
        {
			m_l7Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l7Specifics.transform.GetChild(1).gameObject.SetActive(true);

        }
		else if(LevelState.CurrentLevel == 8)
        {
			m_l8Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l8Specifics.transform.GetChild(1).gameObject.SetActive(true);

        }
		else if(LevelState.CurrentLevel == 9)
        {
			m_l9Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l9Specifics.transform.GetChild(1).gameObject.SetActive(true);

        }
		else if(LevelState.CurrentLevel == 10)
        {
			m_l10Specifics.transform.GetChild(0).gameObject.SetActive(false);
			m_l10Specifics.transform.GetChild(1).gameObject.SetActive(true);

			m_Fire = m_l10Specifics.transform.GetChild(1).transform.GetChild(1).gameObject;
		}
	}

	/// <summary>
	/// Reached through an EnterIntoTrigger reference, for example from
	/// UsefulFunctions.SuccessLevel.
	/// </summary>
	void EnterIntoTrigger.TriggerSuccess()
	{
		Success(); // initiate success window in target level
	}

	/// <summary>
	/// Returns null before Triggered has run for level 5 or 10. After that it returns the last
	/// cached object, even once another level starts.
	/// </summary>
	public GameObject getFire()
    {
		return m_Fire;
    }

	public GameObject getLevelSpecifics()
    {
		return CLevelSpecifics;
    }


	/// <summary>
	/// The arrow, HUD and control rig go off before the three-second wait, and MakelevelCleared
	/// runs only after that wait ends.
	/// </summary>
	IEnumerator successWait()
	{
		LevelState.ArrowNotNeeded();
		hidePlayerUI();
		m_CFPP.SetActive(false);
		// The particles spawn 0.3 units toward negative world Z from the player; a player at (4,
		// 0, 10) gives (4, 0, 9.7).
		Instantiate(SuccessParticles, m_groundPlayer.transform.position - new Vector3(0, 0, 0.3f), Quaternion.identity);
		// Drops the GameManager's AudioSource volume to 0.2 while the success clip plays at scale
		// 1 on this object's own AudioSource. This method does not raise the volume again.
		m_GameManager.GetComponent<AudioSource>().volume = 0.2f;
		GetComponent<AudioSource>().PlayOneShot(SuccessAudio, 1f);

		// WaitForSeconds counts scaled time. If Time.timeScale is 0, as Tutorial sets it, the
		// level is not marked cleared until time resumes.
		yield return new WaitForSeconds(3f);

		LevelState.MakelevelCleared();
	}

    /// <summary>
    /// Setting Time.timeScale to 0 stops physics and every scaled-time wait until something sets it
    /// back. TutorialWait does that when the Tutorial preference is 1.
    /// </summary>
    public void Tutorial()
    {
		Time.timeScale = 0;
		m_CFPP.SetActive(false);
    }

	/// <summary>
	/// Reads the Tutorial key in PlayerPrefs. A missing key or 0 waits two seconds and then pauses
	/// through Tutorial. A value of 1 resumes time and shows the control rig, and starts level one
	/// with a one-kill goal if its objects are still inactive. For example, a first launch with no
	/// key waits 2 seconds, takes the final else branch and pauses.
	/// </summary>
	IEnumerator TutorialWait()
	{
		float waitTime = 0f;

		if (!PlayerPrefs.HasKey("Tutorial") || PlayerPrefs.GetInt("Tutorial") == 0)
			waitTime = 2;

		yield return new WaitForSeconds(waitTime);
		if (PlayerPrefs.HasKey("Tutorial"))
		{
			if (PlayerPrefs.GetInt("Tutorial") == 1)
			{
				if (Time.timeScale == 0)
				{
					Time.timeScale = 1;
				}

				if (!m_CFPP.activeInHierarchy)
				{
					m_CFPP.SetActive(true);
				}

				// This activeInHierarchy check makes the level-one setup run once; a later call
				// finds the objects active and skips it.
				if (!m_l1Objects.activeInHierarchy)
				{
					readytoGo = true;
					m_l1Objects.SetActive(true);
					m_groundPlayer.transform.position = m_l1playerPosition.transform.position;
					m_StartText.text = "Find and kill a  bad guy patrolling around Shopping Mall!";
					m_totalKill = 1;
					LevelObjectsController.mPeople = 0;
					isSpawning = true;
					m_GameManager.GetComponent<GameManagerMaster>().ShowStartPopUp();
				}
			}
			else if (PlayerPrefs.GetInt("Tutorial") == 0)
			{
				Tutorial();
			}
		}
		else
		{
			Tutorial();
		}
	}
}
