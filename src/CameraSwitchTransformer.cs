/*
 * Swaps which of two camera objects is active each time OnClick runs, for use as a button handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitchTransformer : MonoBehaviour {
    public GameObject MainCamera;
    public GameObject CarCamera;
    private bool toggle;

	// Use this for initialization
	void Start () {
   
	}

    // Update is called once per frame
    void Update()
    {

    }
    public void OnClick()
    {
        // toggle starts false, so the first click shows MainCamera and hides CarCamera, and the
        // second click reverses that.
        if (toggle == false)
        {
            MainCamera.SetActive(true);
            CarCamera.SetActive(false);
            toggle = true;
        }
        else
        {
            MainCamera.SetActive(false);
            CarCamera.SetActive(true);
            toggle = false;
        }

    }
}
