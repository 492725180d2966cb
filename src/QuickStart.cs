using UnityEngine;
using NCMB;

public class QuickStart : MonoBehaviour
{
    
    /// <summary>
    /// Saves one TestClass record with a message field to the NCMB data store each time this
    /// starts. The save result is not checked.
    /// </summary>
    void Start()
    {
        //クラス名を指定して、NCMBObjectのインスタンスを作成
        NCMBObject testObject = new NCMBObject("TestClass");

        // データストアに"message" : "Hello, NCMB!"を追加する
        testObject["message"] = "Hello, NCMB!";
        //データストア登録を行う
        testObject.SaveAsync();

    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
