/*
 * Holds one shooting contestant's icon, name, overall win flag and per-round results for three
 * rounds. Round accessors take a zero-based round index and ignore, or answer null or false for,
 * indexes past the third round. Scores accumulate through SetRoundScore, and a random display name
 * can be drawn from a fixed list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 射击载体
/// 最终的赢家队员会获得金币奖励
/// </summary>
public class ShootingPlayer
{
    public class RoundData
    {
        public int score;
        public bool isWin;
    }

    public Sprite playerIcon;
    public string playerName;
    public bool isWin;
    /// <summary>
    /// Fixed at three rounds, each preallocated so the accessors never meet a null element.
    /// </summary>
    public RoundData[] rounds = new RoundData[3] { new RoundData(), new RoundData(), new RoundData() };

    /// <summary>
    /// 获取回合数据
    /// </summary>
    public RoundData GetRoundData(int index)
    {
        if (index < rounds.Length)
        {
            return rounds[index];
        }
        // Index 3 or above yields null, so callers must check the result.
        return null;
    }

    /// <summary>
    /// 在指定回合是否獲勝
    /// </summary>
    public bool GetRoundWin(int roundCount)
    {
        if (roundCount < rounds.Length)
        {
            return rounds[roundCount].isWin;
        }
        return false;
    }

    /// <summary>
    /// 在指定回合獲勝
    /// </summary>
    public void SetRoundWin(int roundCount)
    {
        if (roundCount < rounds.Length)
        {
            rounds[roundCount].isWin = true;
        }
    }

    /// <summary>
    /// 設置指定位置的得分
    /// </summary>
    public void SetRoundScore(int roundCount, int score)
    {
        if (roundCount < rounds.Length)
        {
            // Adds to the round's existing score rather than replacing it; calls with 5 and then 3
            // leave 8.
            rounds[roundCount].score += score;
        }
    }

    /// <summary>
    /// 设置一个随机的角色名
    /// </summary>
    public void SetRandomName()
    {
        List<string> names = new List<string> { "John", "Michelle", "Amy", "Kim", "Mary", "David", "Sunny", "James", "Maria", "Michael", "Sarah", "Robert", "Lily", "William", "Jessica", "Paul", "Crystal", "Peter", "Jennifer", "George", "Rachel", "Thomas", "Lisa", "Daniel", "Elizabeth", "Kevin", "Angela", "Richard", "Emily", "Charles" };
        // The integer Range excludes its upper bound, so each of the 30 names can be picked with
        // equal chance.
        playerName = names[Random.Range(0, names.Count)];
    }
}
