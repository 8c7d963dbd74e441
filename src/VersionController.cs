using UnityEngine;
using UnityEngine.UI;

public class VersionController : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame. The text shows only while InitializeController.StateNumber is -1.
        if (InitializeController.StateNumber == (-1))
        {
            GetComponent<Text>().text = "\n\n      Version 0.0.0.0";
        }
        else
        {
            GetComponent<Text>().text = "";
        }
    }
}
