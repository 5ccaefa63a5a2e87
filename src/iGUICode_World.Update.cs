/*
 * Runs the world screen's per-frame logic and the track and car pickers. Update waits until
 * loading, graphics setup and the start counter are done. It then calls a fixed chain: daily
 * reset, language prompt, game init, the post-battle score and track-select screens, ad and share
 * rewards, store checks and a gift upload timer. Shared state lives in numbered XML_DB lists, such
 * as g_lis_GV_I[51] for the track index and g_lis_GV_I[33] for the car index, and most changes end
 * with XML_DB.GV_Save. Each picker hides the old car by tag, moves the index, syncs a 1-based
 * slider and the arrow images, then refreshes.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Security.Cryptography;
using Facebook;
using Facebook.MiniJSON;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {
  /// <summary>
  /// Steps the track index in g_lis_GV_I[51] forward by one, clamped to the last entry of
  /// lis_SceneData, then syncs the UI. Example with 5 scenes: index 4 becomes 5 and is clamped back
  /// to 4, the slider is set to 5, and because 4 + 1 &gt;= 5 both next arrows image109 and image263
  /// are hidden. The previous arrows image108 and image262 are re-enabled on every call.
  /// </summary>
  private void Sel_Track_Next()
  {
      XML_DB.SndEffect_Play(0);
      XML_DB.g_lis_GV_I[51].nValue++;
      if ((int)XML_DB.g_lis_GV_I[51].nValue >= XML_DB.lis_SceneData.Count)
          XML_DB.g_lis_GV_I[51].nValue = XML_DB.lis_SceneData.Count-1;
      image112.setEnabled(false);
      // The slider counts from 1 while the index counts from 0, hence the + 1.
      intHorizontalSlider1.setValueSilent((int)XML_DB.g_lis_GV_I[51].nValue + 1);
      sel_track_show_map();
      image108.setEnabled(true);
      image262.setEnabled(true);
      // Hide the next arrows once the clamped index is the last track.
      if ((int)XML_DB.g_lis_GV_I[51].nValue + 1 >= XML_DB.lis_SceneData.Count)
      {
          image109.setEnabled(false);
          image263.setEnabled(false);
      }
      label178.setEnabled(false);
      image114.setEnabled(false);
  }

  public void image109_Click(iGUIImage caller)
  {
      // After the step, Scene_Action runs twice with the same first key g_lis_BaseValue_S[79] and
      // the keys at [80] and [81]. Every scene or car change in these files uses that same pair of
      // calls.
      Sel_Track_Next();
      Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
      Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
  }

  /// <summary>
  /// Steps the car index in g_lis_GV_I[33] back by one. Order matters: the current car is hidden
  /// while the index still names it, and the new car is shown only after the clamp. Car tags are
  /// the prefix in g_lis_BaseValue_S[78] followed by the index, so index 3 with a prefix P gives
  /// the tag P3.
  /// </summary>
  private void Car_Sel_Prev()
  {
      XML_DB.SndEffect_Play(0);
      // Tag of the car that is about to be replaced.
      string strCar = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
      Show_Car(strCar, false);

      XML_DB.g_lis_GV_I[33].nValue--;
      // At 0 or below the index is held at 0 and both previous arrows are hidden. The <= also
      // catches a step from 0 to -1.
      if ((int)XML_DB.g_lis_GV_I[33].nValue <= 0)
      {
          XML_DB.g_lis_GV_I[33].nValue = 0;
          image142.setEnabled(false);
          image264.setEnabled(false);
      }
      // Slider position is index + 1.
      intHorizontalSlider2.setValueSilent((int)XML_DB.g_lis_GV_I[33].nValue+1);
      
      string strCar2 = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
      Show_Car(strCar2, true);

      // Both next arrows are re-enabled after any backward step.
      image143.setEnabled(true);
      image265.setEnabled(true);

      // Refresh order shared by all car pickers: selection, the two Car_Action calls, the full
      // detail panel, then the skin.
      sel_car();
      Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
      Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
      CarDetail_Display_FULL();
      Car_Skin_Init();
  }
  
  public void image142_Click(iGUIImage caller)
  {
      Car_Sel_Prev();
  }
  
  /// <summary>
  /// Shows or hides a car by switching every Renderer under the object tagged strTag, leaving the
  /// GameObject itself active. GameObject.FindWithTag returns null when no object carries the tag,
  /// so an object must exist for every index the pickers can reach.
  /// </summary>
  private void Show_Car(string strTag, bool _bEnable)
  {
    GameObject thisCar = GameObject.FindWithTag(strTag);
    Renderer[] renderers = thisCar.GetComponentsInChildren<Renderer>();
    foreach (Renderer r in renderers)
      r.enabled = _bEnable;
  }

  /// <summary>
  /// Forward counterpart of Car_Sel_Prev.
  /// </summary>
  private void Car_Sel_Next()
  {
      XML_DB.SndEffect_Play(0);
      string strCar = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
      Show_Car(strCar, false);

      XML_DB.g_lis_GV_I[33].nValue++;
      // The bound is lis_CarData.Count - 1 and the test is >=, so reaching the last car, and not
      // only passing it, hides the next arrows image143 and image265. Example with 6 cars: index 4
      // steps to 5, 5 >= 5 holds, the index stays 5 and the slider shows 6.
      if ((int)XML_DB.g_lis_GV_I[33].nValue >= (XML_DB.lis_CarData.Count - 1))
      {
          XML_DB.g_lis_GV_I[33].nValue = XML_DB.lis_CarData.Count - 1;
          image143.setEnabled(false);
          image265.setEnabled(false);
      }
      intHorizontalSlider2.setValueSilent((int)XML_DB.g_lis_GV_I[33].nValue+1);

      string strCar2 = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
      Show_Car(strCar2, true);

      // Both previous arrows are re-enabled after any forward step.
      image142.setEnabled(true);
      image264.setEnabled(true);

      sel_car();
      Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
      Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
      CarDetail_Display_FULL();
      Car_Skin_Init();
  }
  
  public void image143_Click(iGUIImage caller)
  {
      Car_Sel_Next();
  }
  
  public void image177_Click(iGUIImage caller)
  {
      // Opens the address stored in g_lis_BaseValue_S[82].
      Application.OpenURL(XML_DB.g_lis_BaseValue_S[82].sValue);
  }
  
  public void image178_Click(iGUIImage caller)
  {
      // g_b_Adv_Click_Down is cleared before the app hands off to the fixed page.
      g_b_Adv_Click_Down = false;
      Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
  }
  
  /// <summary>
  /// Closes the rank input dialog according to g_n_Rank_Input_Type, the value RankInputShow stored
  /// when it opened the dialog.
  /// </summary>
  public void image188_Click(iGUIImage caller)
  {
      XML_DB.SndEffect_Play(0);
      // Type 0 follows the score handoff in Update, which left g_lis_GV_I[44] at 101 and
      // g_lis_GV_I[49] at 0. Setting [44] back to 1 lets the next frame's track-select block run,
      // as long as [50] is below 5.
      if (g_n_Rank_Input_Type == 0)
      {
          XML_DB.g_lis_GV_I[44].nValue = 1;
          XML_DB.GV_Save();
      }
      else if (g_n_Rank_Input_Type == 1)
      {
          // Types 1, 2 and 3 unlock container11, container15 and container21 respectively and hide
          // container19. Any other type unlocks every container.
          container11.passive = false;
          container19.setEnabled(false);
      }
      else if (g_n_Rank_Input_Type == 2)
      {
          container15.passive = false;
          container19.setEnabled(false);
      }
      else if (g_n_Rank_Input_Type == 3)
      {
          container21.passive = false;
          container19.setEnabled(false);
      }
      else
      {
          Set_All_Container_Passive(false);
          container19.setEnabled(false);
      }
      // Whatever the type, the money label, car and scene are refreshed, all containers are
      // unlocked, the state is saved and the banner is shown.
      Update_Label_money_now();
      Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
      Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
      Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
      Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
      Set_All_Container_Passive(false);
      XML_DB.GV_Save();
      welvitra_adv_work.Act_Show_Banner();
  }

  public void image195_Click(iGUIImage caller)
  {
      // Hides image201 together with the image195 button itself.
      image201.setEnabled(false);
      image195.setEnabled(false);
  }

  /// <summary>
  /// Slides an image into the screen centre from one screen width away, in the direction and scale
  /// given by fDir. Example: on a 1000x600 screen with a 200x100 image, the centre is (400, 250);
  /// fDir 1 starts the image at (1400, 250) and fDir -1 at (-600, 250).
  /// </summary>
  private void ImageMove(iGUIImage ImgA, float fDir)
  {
    Rect rctImg_NOW = ImgA.getAbsoluteRect();

    Vector2 rct_l0;
    rct_l0.x = (Screen.width - rctImg_NOW.width) / 2;
    rct_l0.y = (Screen.height - rctImg_NOW.height) / 2;

    Vector2 rct_l1;
    rct_l1.x = rct_l0.x + Screen.width * fDir;
    rct_l1.y = rct_l0.y;

    // The image is disabled while it is moved to the start point, then re-enabled before the tween
    // runs.
    ImgA.setEnabled(false);
    ImgA.setPosition(rct_l1);
    ImgA.setEnabled(true);

    Rect rctA; rctA = new Rect(); rctA.x = rct_l1.x; rctA.y = rct_l1.y; rctA.width = rctImg_NOW.width; rctA.height = rctImg_NOW.height;
    Rect rctB; rctB = new Rect(); rctB.x = rct_l0.x; rctB.y = rct_l0.y; rctB.width = rctImg_NOW.width; rctB.height = rctImg_NOW.height;

    // Tweens from the start rect rctA to the centred rect rctB, with 0 and 0.35f as the timing
    // arguments.
    ImgA.moveTo(rctA, rctB, 0, 0.35f);
  }

  /// <summary>
  /// Builds a seconds count from the local clock, then adds two offsets and casts the result to
  /// int. The first offset is the stored value g_lis_GV_LG[2]; the second is a fixed 28800 seconds.
  /// check_Daily_Time_Start derives its day boundaries from this value.
  /// </summary>
  private int Get_Server_Time()
  {
      long _liLocalTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
      long _liServerTime = _liLocalTime + XML_DB.g_lis_GV_LG[2].lValue;
      return (int)_liServerTime + 28800;
  }

  /// <summary>
  /// Detects a new day by rounding the time from Get_Server_Time down to a multiple of 86400
  /// seconds. The result is compared with the day start saved in g_lis_GV_I[32].
  /// </summary>
  private void check_Daily_Time_Start()
  {
      int n_Time = Get_Server_Time();
      int n_Mod = n_Time % 86400;
      // Example: a time of 200000 gives 200000 % 86400 = 27200, so the day start is 172800.
      int n_Daily = n_Time - n_Mod;

      // Any difference, earlier or later, zeroes the daily counters [26] to [31], [41] and [46].
      // The new day start is then stored and saved, so the reset fires once per day value. Update
      // calls this check every frame.
      if ( (int)XML_DB.g_lis_GV_I[32].nValue != n_Daily)
      {
          print("daily time reset");

          XML_DB.g_lis_GV_I[31].nValue = 0;
          XML_DB.g_lis_GV_I[26].nValue = 0;
          XML_DB.g_lis_GV_I[27].nValue = 0;
          XML_DB.g_lis_GV_I[28].nValue = 0;
          XML_DB.g_lis_GV_I[29].nValue = 0;
          XML_DB.g_lis_GV_I[30].nValue = 0;

          XML_DB.g_lis_GV_I[32].nValue = n_Daily;
          XML_DB.g_lis_GV_I[31].nValue = 0;
          XML_DB.g_lis_GV_I[41].nValue = 0;
          XML_DB.g_lis_GV_I[46].nValue = 0;
          XML_DB.GV_Save();
      }
  }

  /// <summary>
  /// Polls the ad and share flags each frame and turns finished events into rewards or messages.
  /// The flags set by welvitra_adv_work and welvitra_fb_work are moved or cleared once they are
  /// handled, so each event is acted on once.
  /// </summary>
  private void Check_Admob_Click()
  {
      // leave the app
      if (!root1.enabled)
          return;
      
      // Nothing runs after a forced close or while ranking is hidden.
      if (g_n_ForceClose == 2)
          return;

      if (g_b_Hide_Ranking)
          return;
      // Stage 2 is a cooldown that starts when the interstitial reward stores the current seconds
      // in g_lis_GV_LG[0].
      if (g_n_InterAdv_Stage == 2)
      {
          long cur_sec = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
          // wait_sec = 300 - elapsed. Example: with 100 seconds elapsed it is 200, and the label
          // reads 3'20.
          long wait_sec = 300 - (cur_sec - (long)XML_DB.g_lis_GV_LG[0].lValue);

          string strTime = (wait_sec / 60).ToString() + "'" + (wait_sec % 60).ToString();
          if (container29.enabled)
              button83.label.text = strTime + " " + XML_Get_ITEM_Text("button83", 1);

          // Once the wait drops below zero, the stage moves to 3, which stops this countdown.
          // button83 is then unlocked and given its plain text.
          if (wait_sec < 0)
          {
              g_n_InterAdv_Stage = 3;
              button83.passive = false;
              button83.label.text = XML_Get_ITEM_Text("button83", 0);
          }
      }

      // Reached when the interstitial reported leaving the app. The reward counts only when the
      // span from g_l_time_app_pause to g_l_time_app_resume is at least nDiffMax (10) in those
      // values' units. Which reward applies depends on g_n_InterAdType.
      if (welvitra_adv_work.g_n_InterLeaveApp == 1)
      {
          g_b_ADV_Trigger = true;
          welvitra_adv_work.g_n_InterLeaveApp = 0;
          int nDiffMax = 10;
          welvitra_adv_work.Act_Hide_Banner();
          if ((welvitra_adv_work.g_l_time_app_resume - welvitra_adv_work.g_l_time_app_pause) >= nDiffMax)
          {
              g_b_Adv_Click_Done = true;
              // Type 1 gives the main interstitial reward.
              if (g_n_InterAdType == 1)
              {
                  g_b_InterAdvDone = true;
                  button83.passive = true;
                  // g_lis_BaseValue_I[10] is added to three counters.
                  XML_DB.g_lis_GV_I[22].nValue += (int)XML_DB.g_lis_BaseValue_I[10].nValue;
                  XML_DB.g_lis_GV_I[20].nValue += (int)XML_DB.g_lis_BaseValue_I[10].nValue;
                  XML_DB.g_lis_GV_I[27].nValue += (int)XML_DB.g_lis_BaseValue_I[10].nValue;
                  label128.setEnabled(true);
                  label126.label.text = XML_Get_ITEM_Text("label126", 2);
                  label126.setEnabled(true);
                  button71.setEnabled(false);
                  // g_lis_BaseValue_I[11] is added to g_lis_GV_I[0] and [36].
                  XML_DB.g_lis_GV_I[0].nValue += (int)XML_DB.g_lis_BaseValue_I[11].nValue;
                  XML_DB.g_lis_GV_I[36].nValue += (int)XML_DB.g_lis_BaseValue_I[11].nValue;
                  // Saving the current seconds restarts the stage 2 cooldown above.
                  XML_DB.g_lis_GV_LG[0].lValue = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                  g_n_InterAdv_Stage = 2;
                  // A value of 1 makes the gift timer at the end of Update open rank input type 6
                  // a little over 2 seconds later.
                  g_n_Gift_UploadReq = 1;
                  XML_DB.g_lis_GV_I[45].nValue++;
                  XML_DB.g_lis_GV_I[46].nValue++;
                  if (container33.enabled)
                      Car_Color_Action(0);
                  XML_DB.GV_Save();
                  Update_Label_money_now();
              }
              if (g_n_InterAdType == 2)
              {
                  label217.label.text = XML_Get_ITEM_Text("label217", 1);
                  button140.setEnabled(false);
                  // Type 2 clears the EnB flag of the selected car and type 3 that of the selected
                  // scene. Type 5 instead enables the chosen car detail. Each type then redraws
                  // its own view.
                  XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[33].nValue].EnB = 0;
                  Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                  Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
                  g_b_Adv_Click_Done = true;
              }
              if (g_n_InterAdType == 3)
              {
                  label217.label.text = XML_Get_ITEM_Text("label217", 1);
                  button140.setEnabled(false);

                  XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].EnB = 0;
                  Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                  Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
                  g_b_Adv_Click_Done = true;
              }
              if (g_n_InterAdType == 5)
              {
                  label217.label.text = XML_Get_ITEM_Text("label217", 1);
                  button140.setEnabled(false);

                  CarDetail_Enable(g_n_Car_Detail_Sel);
                  CarDetail_Display_Update(g_n_Car_Detail_Sel);
                  g_b_Adv_Click_Done = true;
              }
          }
          else
          {
              // A visit that was too short under type 1 shows a message and unlocks the buttons so
              // the player can try again.
              if (g_n_InterAdType == 1)
              {
                  label126.setEnabled(true);
                  label126.label.text = XML_Get_ITEM_Text("label126", 4);
                  button71.setEnabled(true);
                  button83.passive = false;
              }
          }
          // The reload timer and the leave flag are cleared whether or not a reward was given.
          welvitra_adv_work.g_f_Time2ReloadInterAdv = 0;
          welvitra_adv_work.g_n_InterLeaveApp = 0;
          // ready for next time
          welvitra_adv_work.g_n_InterPresentScreen = 0;
      }

      // fail to load
      if (welvitra_adv_work.g_n_InterPresentScreen <= -1 && welvitra_adv_work.g_n_InterLeaveApp < 1 && welvitra_adv_work.g_f_Time2ReloadInterAdv >= 3)
      {
          // Reached when the interstitial reports a present state of -1 or below, has not left the
          // app, and its reload timer has reached 3. Under type 1, before any reward, it shows the
          // failure text and re-enables both buttons.
          g_b_ADV_Trigger = true;
          if (g_n_InterAdType == 1 && !g_b_InterAdvDone)
          {
              label126.label.text = XML_Get_ITEM_Text("label126", 7);
              button71.passive = false;
              button71.setEnabled(true);
              button83.passive = false;
          }
          welvitra_adv_work.g_n_InterPresentScreen = 0;
          welvitra_adv_work.g_f_Time2ReloadInterAdv = 0;
      }

      // Banner visit. While the version status is "upgrade" or the rank dialog container19 is
      // open, the flag stays at 1 and the check waits. Otherwise the flag moves to 2 right away,
      // so the visit is handled once.
      if (welvitra_adv_work.g_n_BannerLeaveApp == 1 && g_str_Version_Status != "upgrade" && !container19.enabled)
      {
          welvitra_adv_work.g_n_BannerLeaveApp = 2;
          // min visit time
          int nDiffMax = 10;

          // A visit of at least 10 adds one to three counters and opens rank input type 4. A
          // shorter visit shows the message panel container24 as the only unlocked container.
          if ((welvitra_adv_work.g_l_time_app_resume - welvitra_adv_work.g_l_time_app_pause) >= nDiffMax)
          {
              XML_DB.g_lis_GV_I[22].nValue++;
              XML_DB.g_lis_GV_I[20].nValue++;
              XML_DB.g_lis_GV_I[27].nValue++;
              if (container33.enabled)
                  Car_Color_Action(0);
              XML_DB.GV_Save();
              RankInputShow(4);
          }
          else
          {
              label115.label.text = XML_Get_ITEM_Text("LB_T_115", 0);
              label116.label.text = XML_Get_ITEM_Text("LB_T_116", 0);
              button60.label.text = XML_Get_ITEM_Text("button60", 0);
              Set_All_Container_Passive(true);
              container24.passive = false;
              container24.setEnabled(true);
              container26.setEnabled(false);
          }
          welvitra_adv_work.Act_Hide_Banner();
      }

      // fb edit
      if (welvitra_fb_work.g_n_storypost == 1)
      {
          // step2
          welvitra_fb_work.g_n_storypost = 2;

          // 給獎勵
          XML_DB.g_b_FrontFB_Sharing = true;
          // A completed story post adds one to four counters and opens rank input type 5 now. One
          // of those counters is g_lis_GV_I[47], which Check_FB_Input_After_Battle later reads to
          // reopen the same dialog.
          XML_DB.g_lis_GV_I[21].nValue++;
          XML_DB.g_lis_GV_I[28].nValue++;
          XML_DB.g_lis_GV_I[23].nValue++;
          XML_DB.g_lis_GV_I[47].nValue++;
          XML_DB.GV_Save();
          RankInputShow(5);
      }
  }

  /// <summary>
  /// Resets saved data only when both tests hold. The UDID stored in the file must differ from the
  /// device UDID, and it must contain at least one of six listed characters; otherwise the data is
  /// left alone here.
  /// </summary>
  private void Check_Valid_File_UDID_2_Device_UDID(string _strFileUDID, string _strDeviceUDID, string _appVersion)
  {
      bool _bResetData = false;
      if (_strFileUDID.Contains("a") || _strFileUDID.Contains("1") || _strFileUDID.Contains("f") || _strFileUDID.Contains("5") || _strFileUDID.Contains("8") || _strFileUDID.Contains("c"))
          _bResetData = true;
      if (_strFileUDID != _strDeviceUDID && _bResetData)
      {
          // After DataReset the state is saved, and Post_DeviceFileUDID reports both ids and the
          // app version from a coroutine.
          DataReset();
          XML_DB.GV_Save();
          StartCoroutine(Post_DeviceFileUDID(_strFileUDID, _strDeviceUDID, _appVersion));
      }
  }

  /// <summary>
  /// Opens the rank input dialog container19 with a type that image188_Click later reads to decide
  /// how to close it. Does nothing while ranking is hidden.
  /// </summary>
  private void RankInputShow(int _type)
  {
      if (g_b_Hide_Ranking)
          return;
      g_n_Rank_Input_Type = _type;
      Update_Rank_Input_UI();
      // Every container is locked through Set_All_Container_Passive(true) first, then only
      // container19 is unlocked and shown. The banner is hidden.
      Set_All_Container_Passive(true);
      container19.passive = false;
      container19.setEnabled(true);
      container26.setEnabled(false);
      welvitra_adv_work.Act_Hide_Banner();
  }

  /// <summary>
  /// Reopens rank input type 5 after a share.
  /// </summary>
  private void Check_FB_Input_After_Battle()
  {
      if (g_b_Hide_Ranking)
          return;
      // Requires g_bCheck_FBNew, no pending score in [49] and a closed dialog. g_bCheck_FBNew is
      // cleared on the first pass, so the test runs once each time the flag is set. [47] is zeroed
      // after the dialog opens.
      if ((int)XML_DB.g_lis_GV_I[49].nValue == 0 && !container19.enabled && g_bCheck_FBNew)
      {
          g_bCheck_FBNew = false;
          if ((int)XML_DB.g_lis_GV_I[47].nValue > 0)
          {
              RankInputShow(5);
              XML_DB.g_lis_GV_I[47].nValue = 0;
              XML_DB.GV_Save();
          }
      }
      // g_nCheck_Run is moved from 0 to 10 on every call that gets this far.
      if (g_nCheck_Run == 0)
          g_nCheck_Run = 10;
  }

  private void Check_UDID()
  {
      // Runs once per g_bReqGameInit request.
      if (g_bReqGameInit)
      {
          g_bReqGameInit = false;
          long cur_sec = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
          // If more than 86400 seconds have passed since the time in g_lis_GV_LG[3],
          // g_b_DailyRewardFirstTime is cleared before Post_GameInit starts.
          if (cur_sec > ((long)XML_DB.g_lis_GV_LG[3].lValue + 86400))
          {
              g_b_DailyRewardFirstTime = false;
          }
          StartCoroutine(Post_GameInit());
      }
  }

  /// <summary>
  /// Per-frame driver with staged gates. Nothing runs until XML_DB loading and gpic initialisation
  /// are done. After GPIC_Update and Test_Function, the rest waits until g_n_OneByFrame_Start
  /// reaches 1000.
  /// </summary>
  void Update()
  {
    if (!XML_DB.g_bLoad_Done)
        return;
    
    if (!gpic.g_b_InitDone)
        return;

    GPIC_Update();
    Test_Function();

    OneByFrame_Start();
    if (g_n_OneByFrame_Start < 1000)
        return;
    if (g_n_ForceClose == 2)
        return;
    // A force-close value of 1 shows the closing message once and becomes 2, and the check above
    // then stops every later frame.
    if (g_n_ForceClose == 1)
    {
        Set_All_Container_Passive(true);
        container24.passive = false;
        container24.setEnabled(true);
        label115.label.text = XML_Get_ITEM_Text("LB_T_115", 2);
        label116.label.text = XML_Get_ITEM_Text("LB_T_116", 2);
        g_n_ForceClose = 2;
    }
    // The rest waits until g_b_DynamCreate is true, and returns while container1 is enabled.
    Create_Dynam_UI_One_Per_Frame();
    if (!g_b_DynamCreate)
        return;
    
    Opening_Show();

    if (container1.enabled)
        return;
    
    // Lights tagged "Light" are switched on once, on the first frame that passes these gates.
    if (g_b_InitReq)
    {
        g_b_InitReq = false;
        GameObject[] alllights = GameObject.FindGameObjectsWithTag("Light");
        foreach (GameObject go in alllights)
            go.light.enabled = true;
    }

    Update_version_status();
    check_Daily_Time_Start();
    Update_Daily_Remain_Hours();

    // language check every heartbeat
    if ( XML_DB.g_b_req_lang_sel && !container24.enabled && !container19.enabled)
    {
        // The language picker container25 opens only while neither the message panel nor the rank
        // dialog is up. Until then the request flag stays set, so the check repeats every frame.
        XML_DB.g_b_req_lang_sel = false;
        Set_All_Container_Passive(true);
        container25.setEnabled(true);
        container25.passive = false;
    }

    Check_UDID();
    // With ranking hidden, any pending score in [49] is discarded before the checks below, so the
    // score block cannot run.
    if (g_b_Hide_Ranking)
        XML_DB.g_lis_GV_I[49].nValue = 0;

    // Score handoff. When [44] is 1, [49] holds a positive score and [50] is below 5, the score is
    // added to the total [18] and the daily total [31], shown, cleared and saved. Example: a score
    // of 7 on a total of 40 shows 7 and 47.
    if ( (int)XML_DB.g_lis_GV_I[44].nValue == 1
        && (int)XML_DB.g_lis_GV_I[49].nValue > 0 && 
            (int)XML_DB.g_lis_GV_I[50].nValue < 5)
    {
        // [44] moves to 101 first, so the track-select block below, which also needs [44] == 1,
        // cannot run in the same frame. image188_Click later sets it back to 1.
        XML_DB.g_lis_GV_I[44].nValue = 101;
        
        int nKill = XML_DB.g_lis_GV_I[49].nValue;
        label2.label.text = nKill.ToString();
        XML_DB.g_lis_GV_I[18].nValue += XML_DB.g_lis_GV_I[49].nValue;
        XML_DB.g_lis_GV_I[31].nValue += XML_DB.g_lis_GV_I[49].nValue;
        label3.label.text = XML_DB.g_lis_GV_I[18].nValue.ToString();

        check_Daily_Time_Start();
        label52.label.text = XML_DB.g_lis_GV_I[31].nValue.ToString();
        XML_DB.g_lis_GV_I[49].nValue = 0;
        XML_DB.GV_Save();

        // Hide every panel before the rank dialog opens for score entry, prefilled with the saved
        // name.
        container1.setEnabled(false);
        container2.setEnabled(false);
        container3.setEnabled(false);
        container4.setEnabled(false);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);
        container9.setEnabled(false);
        container10.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
        container15.setEnabled(false);
        container16.setEnabled(false);
        container17.setEnabled(false);
        container18.setEnabled(false);

        // State flag - Return to main after FB edit
        g_b_Return2Main_HaveScore = true;
        RankInputShow(0);
        textfield1.focus();
        textfield1.value = XML_DB.g_Rec_Name;

    }

    // Track select. When [44] is 1 with no pending score, every panel is hidden and container11 is
    // shown. container12, 13 or 14 is added when [50] is 1, 2 or 3.
    if ( (int)XML_DB.g_lis_GV_I[44].nValue == 1 
        && (int)XML_DB.g_lis_GV_I[49].nValue == 0 && 
            (int)XML_DB.g_lis_GV_I[50].nValue < 5)
    {
        intHorizontalSlider1.setValueSilent((int)XML_DB.g_lis_GV_I[51].nValue+1);

        container11.setEnabled(true);

        container1.setEnabled(false);
        container2.setEnabled(false);
        container3.setEnabled(false);
        container4.setEnabled(false);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);
        container9.setEnabled(false);
        container10.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
        container15.setEnabled(false);
        container16.setEnabled(false);
        container17.setEnabled(false);
        container18.setEnabled(false);
        container19.setEnabled(false);

        container6.setEnabled(false);
        container11.setEnabled(true);

        if ((int)XML_DB.g_lis_GV_I[50].nValue == 1)
        {
            container12.setEnabled(true);
        }
        if ((int)XML_DB.g_lis_GV_I[50].nValue == 2)
        {
            container13.setEnabled(true);
        }
        if ((int)XML_DB.g_lis_GV_I[50].nValue == 3)
        {
            container14.setEnabled(true);
        }

        sel_track_show_map();
        image108.setEnabled(true);
        image262.setEnabled(true);
        image109.setEnabled(true);
        image263.setEnabled(true);
        // Arrow state follows the track index in [51]. With 5 scenes, index 4 hides the next
        // arrows and index 0 hides the previous ones.
        if ((int)XML_DB.g_lis_GV_I[51].nValue + 1 >= XML_DB.lis_SceneData.Count)
        {
            image109.setEnabled(false);
            image263.setEnabled(false);
        }
        if ((int)XML_DB.g_lis_GV_I[51].nValue - 1 < 0)
        {
            image108.setEnabled(false);
            image262.setEnabled(false);
        }
        // Setting [44] to 11 makes this block run once.
        XML_DB.g_lis_GV_I[44].nValue = 11;
        setup_message_sound_update(false);

        Set_All_Container_Passive(false);
        XML_DB.GV_Save();

    }
    Check_FB_Input_After_Battle();
    Check_Admob_Click();
    Check_IAB_Done();
    Check_IAP_IOS_AMZ_Done();
    Daily_Reward();
    Multi_Update();

    Check_Connection_EnB();
    Touch_MouseClick();

    // Other code can request a money label refresh through this flag. It is consumed here on the
    // next frame.
    if ( XML_DB.g_b_Req_Money_Label_Update)
    {
        XML_DB.g_b_Req_Money_Label_Update = false;
        Update_Label_money_now();
    }
    Net_Update();

    // Gift upload timer. g_f_Time2RankIn grows only while container27 is closed. State 1 waits
    // over 2 seconds, opens rank input type 6 and moves to 10. State 10 waits over 2 more seconds
    // and shows the banner if the dialog is closed. State 0 ends the same way. Every path ends at
    // -1, which no branch here handles.
    if (!container27.enabled)
    {
        g_f_Time2RankIn += Time.deltaTime;
        if (g_n_Gift_UploadReq == 1 && g_f_Time2RankIn > 2)
        {
            g_n_Gift_UploadReq = 10;
            RankInputShow(6);
            g_f_Time2RankIn = 0;
        }

        if (g_n_Gift_UploadReq == 10 && g_f_Time2RankIn > 2)
        {
            g_n_Gift_UploadReq = -1;

            if (!container19.enabled)
                welvitra_adv_work.Act_Show_Banner();
            g_f_Time2RankIn = 0;
        }

        if (g_n_Gift_UploadReq == 0 && g_f_Time2RankIn > 2)
        {
            g_n_Gift_UploadReq = -1;
            if (!container19.enabled)
                welvitra_adv_work.Act_Show_Banner();
        }
    }

    Go2MultiMode();
  }

  /// <summary>
  /// While NetCoreWork.g_b_BToothLock is set, button112 is kept locked with its alternate label;
  /// otherwise it is unlocked.
  /// </summary>
  void Net_Update()
  {
      if (NetCoreWork.g_b_BToothLock)
      {
          button112.passive = true;
          button112.label.text = XML_Get_ITEM_Text("button112", 1);
      }
      else
      {
          button112.passive = false;
      }
  }
}
