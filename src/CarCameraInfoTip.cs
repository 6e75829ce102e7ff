using UnityEngine;
using DialogueEditor;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarCameraInfoTip : MonoBehaviour
{

    public GameObject CameraTip;
    // Use this for initialization
    void Start()
    {
        // The tip appears after 5 seconds and hides 3 seconds later, at 8 seconds.
        Invoke("ShowTip", 5f);
        Invoke("HideTip", 8f);

    }

    // Update is called once per frame
    void Update()
    {

    }
    void ShowTip()
    {
        CameraTip.SetActive(true);

    }
    void HideTip()
    {
        CameraTip.SetActive(false);

    }
}
