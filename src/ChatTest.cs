/*
 * Sends test chat messages from three input fields. World and user messages carry the target uid,
 * name and text, and a system message carries only the text. Each handler builds a JsonData
 * payload and passes it to SocketController.api with an empty callback.
 */
using LitJson;	
using UnityEngine;
using UnityEngine.UI;


public class ChatTest: MonoBehaviour
{
    public InputField uid;
    public InputField tname;
    public InputField msg;

    public void onClickWorld()
    {
        // If any field is empty, nothing is sent; whitespace-only text still passes.
        if (uid.text == string.Empty || tname.text == string.Empty || msg.text == string.Empty)
        {
            return;
        }
        JsonData jdata = new JsonData();
        jdata["tuid"] = uid.text;
        jdata["name"] = tname.text;
        jdata["msg"] = msg.text;
        SocketController.api("Chat.TestWorldChat", jdata, (JsonData d) => { },true);
    }

    public void onClickUser()
    {
        if (uid.text == string.Empty || tname.text == string.Empty || msg.text == string.Empty)
        {
            return;
        }
        JsonData jdata = new JsonData();
        jdata["tuid"] = uid.text;
        jdata["name"] = tname.text;
        jdata["msg"] = msg.text;
        SocketController.api("Chat.TestUserChat", jdata, (JsonData d) => { },true);
    }

    public void onClickSys()
    {
        // Only the message text is required here, so uid and name may be blank.
        if (msg.text == string.Empty)
        {
            return;
        }
        JsonData jdata = new JsonData();
        jdata["msg"] = msg.text;
        SocketController.api("Chat.TestSysChat", jdata, (JsonData d) => { },true);
    }  
}
