/*
 * On every frame, reads the current NCMB user and writes "CurrentUser:" followed by the user name
 * into the Text component on CurrentUser_Text. When there is no user, it writes "CurrentUser:
 * nothing".
 */
using UnityEngine;
using UnityEngine.UI;
using NCMB;

public class getCurrentUser : MonoBehaviour
{
    // インスペクタで設定する、カレントユーザーのテキスト。
    public GameObject CurrentUser_Text;

    private NCMBUser currentUser;

    void Start()
    {
        
    }

    void Update()
    {
        currentUser = NCMBUser.CurrentUser;
        // UnityではGameObject型をText型に変換し、代入
        Text currentUser_Text = CurrentUser_Text.GetComponent<Text>();

        if(currentUser != null)
        {
            currentUser_Text.text = "CurrentUser:" + currentUser.UserName;
        }
        else
        {
            currentUser_Text.text = "CurrentUser: nothing";
        }
    }
}
