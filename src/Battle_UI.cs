/*
 * Runs a staged battle-matchmaking screen driven by a status value. The battle button checks
 * reachability and then either shows the disconnection panel or hides other UI and sets Login.
 * From there Update moves one stage per frame until MatchPlayer, waits a random time while showing
 * elapsed seconds, then waits one more second after Matched and loads scene index 1. SetStatus
 * stamps Time.time on every change, and both timed waits measure against that stamp. Both player
 * entries are new ShootingPlayer objects named by SetRandomName.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class Battle_UI : MonoBehaviour
{
    public GameObject[] objs_to_disable;//看資料的時候把不要的隱藏

    public GameObject header_panel;
    public GameObject adv_panel;
    public GameObject disconnection_panel;//斷線面板

    /// <summary>
    /// Read each frame by Update; Wait and LoadScene have no outgoing step, so the flow rests there
    /// until a button acts.
    /// </summary>
    public BattleStatus status = BattleStatus.Wait;
    public UI_Battle_MatchPlayerUI battle_MatchUI_panel;
    public GameObject battle_ConnectUI_panel;
    /// <summary>
    /// Seconds spent in MatchPlayer, sent to the panel truncated to an int.
    /// </summary>
    private float matchTime;

    /// <summary>
    /// Time.time at the last SetStatus call; the MatchPlayer and Matched waits count from it.
    /// </summary>
    private float statusChangeTimeNote;
    /// <summary>
    /// Only read during MatchPlayer, and entering that state always overwrites it first, so the
    /// initial 1 is never used.
    /// </summary>
    private float waitMatchTime = 1;

    void Start()
    {
    }

    /// <summary>
    /// Button entry point, also reused by retry, so each retry rechecks reachability.
    /// </summary>
    public void battle_btn_presssed()
    {
        game_data.Instance.set_gameMode((int)gameMode.battle);
        
        adv_panel.SetActive(false);
        header_panel.SetActive(false);

        //網路檢測
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // Status stays as it was, so Update does not advance; retry or back_to_home close this
            // panel.
            disconnection_panel.SetActive(true);
            Debug.Log("The network is not available,Please check your network settings！");//当判断网络不可用的时候进行提示
 
        }
        else
        {
            // Setting Login is what lets Update start advancing the stages.
            SetStatus(BattleStatus.Login);
            //mouse effect
            Camera.main.SendMessage("Click");
            if (objs_to_disable.Length > 0)
            {
                for (int i = 0; i < objs_to_disable.Length; i++)
                {
                    objs_to_disable[i].SetActive(false);
                }
            }
            return;
        }
      
    }

    //狀態set and 動畫
    void SetStatus(BattleStatus setStatus)
    {
        // Stamped before the switch, so each timed wait starts from the moment the state is
        // entered.
        statusChangeTimeNote = Time.time;
        switch (setStatus)
        {

            case BattleStatus.Wait:
                break;
            case BattleStatus.Login:

                break;
            case BattleStatus.Connected:

                break;
            // Entering matching shows the panel, starts its matching display and picks a wait
            // between 3 and 10 seconds.
            case BattleStatus.MatchPlayer:
                {
                    //顯示配對UI
                    battle_MatchUI_panel.gameObject.SetActive(true);
                    //開始配對
                    battle_MatchUI_panel.Matching();

                    //設定配對時間點
                    waitMatchTime = UnityEngine.Random.Range(3f, 10f);

                    //自己資料
                    ShootingPlayer shootingPlayer = new ShootingPlayer();
                    shootingPlayer.SetRandomName();
                    battle_MatchUI_panel.SetMPlayerData(shootingPlayer);
                }
                break;
            case BattleStatus.Matched:
                {

                    //Opponent輸入資料
                    ShootingPlayer shootingPlayer = new ShootingPlayer();
                    shootingPlayer.SetRandomName();
                    battle_MatchUI_panel.SetOPlayerData(shootingPlayer);


                    //顯示VS畫面
                    battle_MatchUI_panel.Matched();
                }
                break;
            case BattleStatus.InitData:
                break;
            // The final state re-enables this object and loads build index 1.
            case BattleStatus.LoadScene:
               
                gameObject.SetActive(true);
                
                SceneManager.LoadScene(1);
                break;
        }
        status = setStatus;
    }

    /// <summary>
    /// Login, Connected and InitData each pass straight on, so Login reaches MatchPlayer two frames
    /// later.
    /// </summary>
    void Update()    {
        switch (status)
        {
            case BattleStatus.Login:
                SetStatus(BattleStatus.Connected);
                 battle_MatchUI_panel.gameObject.SetActive(true);
                break;
            case BattleStatus.Connected:
                SetStatus(BattleStatus.MatchPlayer);
                break;
            case BattleStatus.MatchPlayer:
                //配對時間
                matchTime = Time.time - statusChangeTimeNote;
                // With a wait of 4.7 seconds, the panel shows 0 to 4 and Matched is set once 4.7
                // seconds have passed.
                if (Time.time - statusChangeTimeNote >= waitMatchTime)
                {
                    SetStatus(BattleStatus.Matched);
                }

                // Also runs on the frame that switches to Matched, using the elapsed time computed
                // before the switch.
                battle_MatchUI_panel.SetMatchTime((int)matchTime);
                break;
            // Waits one second after Matched, then goes through InitData to loading.
            case BattleStatus.Matched:
                //配對完成後1秒載入頭像動畫
                if (Time.time - statusChangeTimeNote >=1)
                {
                    SetStatus(BattleStatus.InitData);
                }
                break;
            case BattleStatus.InitData:
                SetStatus(BattleStatus.LoadScene);
                break;
            case BattleStatus.LoadScene:
                break;
        }
    }

  
    /// <summary>
    /// Returning to Wait stops Update from advancing any further.
    /// </summary>
    void cancelConnectButton_OnClick(GameObject go)
    {
        SetStatus(BattleStatus.Wait);
    }

    public enum BattleStatus
    {
        Wait,
        Login,
        Connected,
        MatchPlayer,
        Matched,
        InitData,
        LoadScene

    }

    public void retry()
    {
        disconnection_panel.SetActive(false);
        battle_btn_presssed();
          
    }

    /// <summary>
    /// Restores only the header; adv_panel and the disabled objects remain hidden.
    /// </summary>
    public void back_to_home()
    {
        disconnection_panel.SetActive(false);
        header_panel.SetActive(true);
    }
}
