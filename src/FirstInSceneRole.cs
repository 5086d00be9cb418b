/*
 * Receives animation events and forwards each one to the FirstInScene or FirstInSceneTwo
 * singleton, so the matching instance must exist when the event fires. flyingEnd sets curSence to
 * 2 and loads the main scene with the loading display turned off.
 */
using UnityEngine;

public class FirstInSceneRole : MonoBehaviour {
    public void movieEnd() {
        FirstInScene.instance.sceneMorningPlayEndMovie();
    }
    public void runSandbags() {
        FirstInScene.instance.runSandbags();
    }
    public void LeonAniGuochangEnd() {
        FirstInScene.instance.changeSceneReadyFly();
    }
    public void flyingEnd() {
        LoadProgressUI.isShowLoad = false;
        ControllerMap.curSence = 2;
        MainController.loadMainScene(string.Empty,null);
    }

    public void sceneTwoLand()
    {
        FirstInSceneTwo.instance.flyingOut();
    }

    public void sceneTwoEnd()
    {
        FirstInSceneTwo.instance.sceneTwoClose();
    }
}
