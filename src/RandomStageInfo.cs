/*
 * Holds the settings for one randomly set-up stage as a few integer choices and eleven untyped
 * lists. The constructor creates every list once, sets iSelRandOnOff to 0 and calls Reset. Reset
 * zeroes the other integers and empties the same list objects in place rather than replacing them.
 */
using System.Collections;
using UnityEngine;


////////////////////////////////////////////////////
// 랜덤 데이터 클래스
////////////////////////////////////////////////////
public class RandomStageInfo
{
    // 랜덤(맵 셀렉트)
    public int iSelRandOnOff; // random on/off:0/1
    public int iRandomSelMapInx;
    // 혼잡
    public int iRanCombORSovi; // comb/sovi : random mode:1/2
    public int iRanUserCount;
    public int iRanEnemyCount;
    public int iRanNeutralCount; 
    // 랜덤(컴퓨, 각 섬 파워)
    public ArrayList RanKindIslandList; 
    public ArrayList SplitExpUserVal;
    public ArrayList RanEnemyList;
    // 랜덤(아이템 켜기)
    public ArrayList SelRTextOnOffList;
    // 랜덤(아이템 종류)
    public ArrayList RanKindIslandList2; 
    public ArrayList RanKindIslandList3;
    public ArrayList RanValueList;
    // ADDEXP, 유저 섬들 위치 
    public ArrayList AddTimerCountList;
    public ArrayList RanUserPosList;
    public ArrayList RanEnemyPosList;
    public ArrayList RanNeutralPosList;

    public RandomStageInfo()
    {
      // The lists must exist before Reset runs, because Reset calls Clear on each one and a null
      // list would throw.
      RanKindIslandList = new ArrayList();
      SplitExpUserVal = new ArrayList();
      RanEnemyList = new ArrayList();
      SelRTextOnOffList =  new ArrayList();
      RanKindIslandList2 = new ArrayList(); 
      RanKindIslandList3 = new ArrayList();
      RanValueList = new ArrayList();
      AddTimerCountList = new ArrayList();
      RanUserPosList = new ArrayList();
      RanEnemyPosList = new ArrayList();
      RanNeutralPosList = new ArrayList();

      iSelRandOnOff = 0;
      // Reset leaves iSelRandOnOff alone, so the on/off choice survives later resets; only the
      // constructor zeroes it.
      Reset();
    }

    public void Reset()
    {    
      // 랜덤(맵 셀렉트)
      iRandomSelMapInx = 0;
      // 혼잡
      iRanCombORSovi = 0;
      // The counts are zeroed apart from the position lists, and nothing here ties a count to its
      // list's length.
      iRanUserCount = 0;
      iRanEnemyCount = 0;
      iRanNeutralCount = 0;
      // 랜덤(컴퓨, 각 섬 파워)
      RanKindIslandList.Clear();
      SplitExpUserVal.Clear();
      RanEnemyList.Clear();
      // 랜덤(아이템 켜기)
      SelRTextOnOffList.Clear();     
      // 랜덤(아이템 종류)
      RanKindIslandList2.Clear(); 
      RanKindIslandList3.Clear();
      RanValueList.Clear();
      AddTimerCountList.Clear();
      RanUserPosList.Clear();
      RanEnemyPosList.Clear();
      RanNeutralPosList.Clear();
    }
}
