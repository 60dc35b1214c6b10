using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 对战中的双方对象UI
/// </summary>
public class UI_Battle_MatchPlayerUI : MonoBehaviour {

    /// <summary>
    /// 玩家对象的头像
    /// </summary>
    public Image mPlayerIcon;
    /// <summary>
    /// 玩家对象的名称
    /// </summary>
    public Text mPlayerName;

    /// <summary>
    /// 对手对象的头像
    /// </summary>
    public Image oPlayerIcon;
    /// <summary>
    /// 对手对象的名称
    /// </summary>
    public Text oPlayerName;

    /// <summary>
    /// 匹配时间
    /// </summary>
    public Text matchTimeText;

    /// <summary>
    /// 匹配UI
    /// </summary>
    public GameObject matchingUI;

    public Sprite[] avatar;

    private int matchTime;//匹配时间
	void Start ()
    {
        matchingUI.SetActive(false);
    }
	
	/// <summary>
    /// 设置匹配时间
    /// </summary>
    /// <param name="setTime"></param>
    public void SetMatchTime(int setTime)
    {
        matchTime = setTime;
        // Shown as minutes:seconds with hours dropped, so 3725 displays "02:05".
        matchTimeText.text = Cyvotor_Tools.TimeString(matchTime, 2);

    }

    /// <summary>
    /// 设置玩家自己的匹配对象数据
    /// </summary>
    public void SetMPlayerData(ShootingPlayer data)
    {
        mPlayerName.text = game_data.Instance.mPlayer_name;
        mPlayerIcon.sprite = game_data.Instance.mplayer_image;
    }

    /// <summary>
    /// 设置对手的匹配对象数据
    /// </summary>
    public void SetOPlayerData(ShootingPlayer data)
    {
        // Picks a random avatar, so avatar must not be empty. The name and avatar are also stored
        // in game_data, which keeps the choice beyond this UI.
        int r = UnityEngine.Random.Range(0, avatar.Length);
        oPlayerIcon.sprite = avatar[r];
        oPlayerName.text = data.playerName;
        game_data.Instance.set_oplayer_name(data.playerName);
        game_data.Instance.set_oplayer_image(avatar[r]);
    }

    public void Matching()
    {
        matchingUI.SetActive(true);
    }

    public void Matched()
    {
        matchingUI.SetActive(false);        
    }
}
