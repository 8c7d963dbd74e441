using UnityEngine;
using UnityEngine.UI;

public class ParameterController : MonoBehaviour
{
    private Transform Aircraft;
    private float TimeCounter;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up only once. An object named "Aircraft" must exist when this starts.
        Aircraft = GameObject.Find("Aircraft").transform;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 Parameter = Aircraft.transform.localPosition;
        // A local y of -3.71292 shows as 0.000ｍ.
        Parameter.y += 3.71292f;

        GetComponent<Text>().text = "　　　高度 " + Parameter.y.ToString("F3") + "ｍ";

        TimeCounter += Time.deltaTime;
    }
}
