using UnityEngine;
using Utiltiy;

/// <summary>
/// Sits on the game manager object: starts the level chosen before the gameplay scene loaded,
/// marks a failed level and shows the start pop-up.
/// </summary>
public class GameManagerMaster : MonoBehaviour
{
	public bool isfailed;
	public GameObject m_StartPopUp;
	public LevelManager m_LevelManager;

	/// <summary>
	/// Levels 1 to 15 start uncleared with the arrow needed; level 0 starts nothing. Runs after
	/// LevelManager.Start, which caches the player that the level methods move.
	/// </summary>
	void Start()
	{
		if (LevelState.CurrentLevel < 1 || LevelState.CurrentLevel > 15)
			return;
		LevelState.levelUncleared();
		LevelState.makeArrowNeeded();
		System.Action[] levels =
		{
			m_LevelManager.LevelOne, m_LevelManager.LevelTwo, m_LevelManager.LevelThree, m_LevelManager.LevelFour,
			m_LevelManager.LevelFive, m_LevelManager.LevelSix, m_LevelManager.LevelSeven, m_LevelManager.LevelEight,
			m_LevelManager.LevelNine, m_LevelManager.LevelTen, m_LevelManager.LevelEleven, m_LevelManager.LevelTwelve,
			m_LevelManager.LevelThirteen, m_LevelManager.LevelFourteen, m_LevelManager.LevelFifteen
		};
		levels[LevelState.CurrentLevel - 1]();
		ShowStartPopUp();
	}

	public void ShowStartPopUp()
	{
		m_StartPopUp.SetActive(true);
	}
}
