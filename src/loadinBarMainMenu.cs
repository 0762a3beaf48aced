/*
 * Shows a loading bar before the main menu the first time this script starts in the process. It
 * also initialises ads and shows a banner on every start. isShow is static, so later starts go
 * straight to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class loadinBarMainMenu : MonoBehaviour {

    public Canvas mainmenuCanvas;
    private static bool isShow = false;
    private bool isStartLoading;
    public GameObject world;
    [Space(20)]
    public Canvas loadingCanvas;
    public Slider loadingSlider;
    [Range(0, 10)]
    public int loading_delay;

    void Start()
    {
        ConsoliAds.Instance.initialize(true);
        ConsoliAds.Instance.ShowBanner();
        ConsoliAds.Instance.LoadRewarded();

        if (!isShow)
        {
            world.SetActive(false);
            loadingCanvas.gameObject.SetActive(true);
            mainmenuCanvas.gameObject.SetActive(false);
            isStartLoading = true;
            isShow = true;
        }
        else
        {
            mainmenuCanvas.gameObject.SetActive(true);
            loadingCanvas.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // loading_delay must be at least 1, since the frame count is taken modulo it. With 2, the
        // bar gains 1 every second frame, so it goes from 0 to 100 in about 200 frames.
        if (isStartLoading && Time.frameCount % loading_delay == 0)
        {
            // The slider's maximum must allow 100; once it gets there, the world and the menu are
            // shown and the loading stops.
            if (loadingSlider.value >= 100)
            {
                isStartLoading = false;
                world.SetActive(true);
                loadingCanvas.gameObject.SetActive(false);
                mainmenuCanvas.gameObject.SetActive(true);
            }

            else
            {
                loadingSlider.value++;
            }

        }
    }
}
