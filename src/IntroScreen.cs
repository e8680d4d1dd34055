/*
 * Drives a menu screen: its public methods switch between the main buttons, the credits image and
 * the tutorial image by toggling objects, load the FinalScene scene, or quit the application.
 * Start calls OnBackB so that the screen opens in its main menu state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntroScreen : MonoBehaviour
{
    [SerializeField] private Button StartB;
    [SerializeField] private Button QuitB;
    [SerializeField] private Button CreditB;
    [SerializeField] private Button BackB;
    [SerializeField] private Button TutorialB;
    [SerializeField] private Image Credits;
    [SerializeField] private Image Tutorial;
    [SerializeField] private bool isStartScreen;

    private void Start()
    {
        OnBackB();
    }

    public void OnStartB()
    {
        SceneManager.LoadScene("FinalScene");
    }
    public void OnQuitB()
    {
        // Application.Quit has no effect in the editor; it only closes a built player.
        Application.Quit();

    }

    public void OnCreditB()
    {
        StartB.gameObject.SetActive(false);
        QuitB.gameObject.SetActive(false);
        CreditB.gameObject.SetActive(false);
        TutorialB.gameObject.SetActive(false);
        // Credits and Tutorial are set opposite to each other here and in OnTutorialB, so only one
        // panel shows at a time, with BackB to leave it.
        Credits.gameObject.SetActive(true);
        Tutorial.gameObject.SetActive(false);
        BackB.gameObject.SetActive(true);
        
    }

    public void OnTutorialB()
    {
        StartB.gameObject.SetActive(false);
        QuitB.gameObject.SetActive(false);
        CreditB.gameObject.SetActive(false);
        TutorialB.gameObject.SetActive(false);
        Credits.gameObject.SetActive(false);
        Tutorial.gameObject.SetActive(true);
        BackB.gameObject.SetActive(true);

    }

    public void OnBackB()
    {
        StartB.gameObject.SetActive(true);
        QuitB.gameObject.SetActive(true);
        // When isStartScreen is false only Start and Quit are shown, and the credits, tutorial and
        // back objects keep whatever state they had.
        if (isStartScreen == true)
        {
            CreditB.gameObject.SetActive(true);
            TutorialB.gameObject.SetActive(true);
            Credits.gameObject.SetActive(false);
            Tutorial.gameObject.SetActive(false);
            BackB.gameObject.SetActive(false);
        }
    }
}
