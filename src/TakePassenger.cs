/*
 * Handles a pickup point. A PlayerCar entering it fades out the black screen over two seconds,
 * swaps the helper for male, hides the particles and points LevelState.pointer at the revealed end
 * position. A layer-10 object instead shows a prompt to return with a vehicle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Utiltiy;
public class TakePassenger : MonoBehaviour
{
    public GameObject particles;
    public GameObject helpingMale;
    public GameObject endPosition;
    public GameObject startCanvas;
    public Text startText;
    public GameObject BlackPanel;
    public Image blackScreen;
    public GameObject male;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerCar")
        {
            BlackPanel.SetActive(true);
            StartCoroutine(fadeOut());
            helpingMale.SetActive(false);
            if (male != null)
            {
                male.SetActive(true);
            }
           
            particles.SetActive(false);
            // Disabling the collider stops a second entry from repeating the handoff during the
            // fade.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            endPosition.SetActive(true);
            LevelState.pointer = endPosition.transform.position;
        }
        else if (other.gameObject.layer == 10)
        {
            startText.text = "Come with a bike or Car";
            startCanvas.SetActive(true);
        }
    }
    IEnumerator  fadeOut()
    {
        blackScreen.CrossFadeAlpha(0f, 2f, false);
        yield return new WaitForSeconds(2);
        BlackPanel.SetActive(false);
        // The object deactivates itself only after the two-second fade completes.
        gameObject.SetActive(false);
    }
}
