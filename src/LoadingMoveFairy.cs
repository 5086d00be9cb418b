/*
 * Slides fairyObj horizontally with a progress value. Start fixes y at -394 and z at -3151, and
 * updateMove sets the local x from the value.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadingMoveFairy : MonoBehaviour {
    public GameObject fairyObj;
    private Vector3 v3;
    private float initX;
    private float moveS;
	// Use this for initialization
	void Start () {
        v3.x = fairyObj.transform.position.x;
        Debug.Log(fairyObj.transform.position.x + "," + fairyObj.transform.position.y + "," + fairyObj.transform.position.z);
        Debug.Log(fairyObj.transform.localPosition.x + "," + fairyObj.transform.localPosition.y + "," + fairyObj.transform.localPosition.z);
        v3.y = -394f;
        v3.z = -3151f;
        initX = -240f;
        moveS = 460f;
	}
	
    public void updateMove(float value) {
        // x = -240 + 460 * value, with the product rounded to two decimals; for example, value 0.5
        // gives -240 + 230 = -10.
        v3.x = initX+ (float)System.Math.Round((moveS*value),2);
        fairyObj.transform.localPosition = v3;
    }
}
