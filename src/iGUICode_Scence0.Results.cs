/*
 * Runs the end-of-race flow for one game scene: it tracks progress during the race, builds the
 * result panel once the player's car stops, pays out rewards and handles the result-screen
 * buttons. Update is the per-frame driver. It waits for the data loads and, in networked modes,
 * for every room member to be ready. Then it calls a fixed set of helpers each frame and one of
 * nine periodic checks in turn. Running_diff_mode writes g_bWin, g_nPlayer_Rank and
 * g_strPlayer_Time. The result methods read these after the race stops. Opening container2 acts as
 * a one-shot latch, so each result branch runs only once.
 */
using iGUI;
using UnityEngine;
using System.IO;

public partial class iGUICode_Scence0 : MonoBehaviour {

    /// <summary>
    /// Per-frame progress check. The game-mode value in slot 50 picks the rule. Mode 2 compares
    /// distance flown against g_nTg_Dist. Mode 3 compares the player's lead over the second car
    /// against that target. Ranked modes count how many cars the player is ahead of. Setting g_bRun
    /// false here ends the race, which is what lets Result_Mode open its panel.
    /// </summary>
    void Running_diff_mode() {
        g_bWin = false;
        int k;
        JetAI _script = g_scpt_PlayerAI;

        //生存模式 true Gas tank  守住時間
        if ((int)XML_DB.g_lis_GV_I[50].nValue == 2) {
            // Mode 2 shows the armor bar, then overwrites the score label with distance further
            // down, so only the distance text stays visible.
            progressBar1.value = _script.g_nArmorDefend;
            progressBar1.max = _script.g_nArmorDefendMax;
            label2.label.text = _script.g_nScore.ToString();
            // Distance is the accumulated plus current run length, scaled by 4. For example, 100 +
            // 25 gives 500. A negative sum is clamped to 0 so the label never shows a negative
            // value.
            float _fDistance = (_script.g_Race_fAccDistance + _script.g_Race_fRunLength) * 4f;
            if (_fDistance < 0f) _fDistance = 0f;
            // Running out of armor stops the car as a loss. The distance check below can still set
            // g_bWin true in the same frame if the target was passed.
            if (_script.g_nArmorDefend <= 0) {
                g_bWin = false;
                _script.g_bRun = false;
            }
            // Passing the target clamps the shown distance to the target, stops the car and marks
            // a win. On every other frame g_bWin is reset to false.
            if (_fDistance > g_nTg_Dist) {
                _fDistance = g_nTg_Dist;
                _script.g_bRun = false;
                g_bWin = true;
            } else {
                g_bWin = false;
            }
            label2.label.text = ((int)_fDistance).ToString() + " / " + g_nTg_Dist.ToString();
        }

        //1v1模式 run距離 true
        if ((int)XML_DB.g_lis_GV_I[50].nValue == 3) {
            // The player's distance is taken before _script is switched to the opponent in slot 1,
            // which Create_Cars spawns as the second car in this mode.
            float _fRunLength = (_script.g_Race_fAccDistance + _script.g_Race_fRunLength) * 4f;
            _script = gobjs_Car[1].GetComponent<JetAI>();
            float _fAIRunLength = (_script.g_Race_fAccDistance + _script.g_Race_fRunLength) * 4f;
            // The lead can be negative when the opponent is ahead, and the label shows it as is.
            // Example: player 1200 and opponent 900 give 300, which beats a target of 250.
            float _fRunLengthDiff = _fRunLength - _fAIRunLength;
            label2.label.text = ((int)_fRunLengthDiff).ToString() + " / " + g_nTg_Dist.ToString() + "M";
            if (_fRunLengthDiff > g_nTg_Dist) {
                // On a win, both the opponent and the player are stopped.
                _script.g_bRun = false;
				_script = g_scpt_PlayerAI;
                _script.g_bRun = false;
                g_bWin = true;
            }
			else {
                g_bWin = false;
            }
            // _script must point back at the player, because the ranking block below tests the
            // player's g_bRun.
            _script = g_scpt_PlayerAI;
        }

        // Ranking only updates while the player is still running and before the result panel
        // (container2) has opened, so the rank frozen at the finish is the one Result_Mode uses.
        if (_script.g_bRun && container2.enabled == false) {
            // Rank starts at the car count and drops by one for each car the player is ahead of.
            // Example: with 6 cars and the player ahead of 4, the rank is 2.
            int _nPlayerRank = g_nTotalCar;
            float _fDistPointer = _script.g_Race_fAccDistance + _script.g_Race_fRunLength;
            if ((int)XML_DB.g_lis_GV_I[50].nValue >= 10) {
                _nPlayerRank = g_nTotalCar;
                for (k = 0; k < g_nTotalCar; k++) {
                    _script = gobjs_Car[k].GetComponent<JetAI>();
                    // In networked modes the player may sit at any index, so its own script is
                    // skipped by reference.
                    if (_script == g_scpt_PlayerAI) continue;
                    float _f_checkPointer = _script.g_Race_fAccDistance + _script.g_Race_fRunLength;
                    if (_fDistPointer > _f_checkPointer) {
                        _nPlayerRank -= 1;
                    }
                }
                label2.label.text = _nPlayerRank.ToString();
                g_nPlayer_Rank = _nPlayerRank;
            }

            if ((int)XML_DB.g_lis_GV_I[50].nValue == 1) {
                _nPlayerRank = g_nTotalCar;
                // Race mode starts at index 1 because Create_Cars always places the player's car
                // at index 0.
                for (k = 1; k < g_nTotalCar; k++) {
                    _script = gobjs_Car[k].GetComponent<JetAI>();
                    float _f_checkPointer = _script.g_Race_fAccDistance + _script.g_Race_fRunLength;
                    if (_fDistPointer > _f_checkPointer) {
                        _nPlayerRank -= 1;
                    }
                }
                label2.label.text = _nPlayerRank.ToString();

                Monitor_CPU_Car_Speed(_nPlayerRank);
                g_nPlayer_Rank = _nPlayerRank;
            }
            // Copies the formatted clock each frame, so the result panel shows the time at the
            // moment the race stopped.
            g_strPlayer_Time = g_str_niceTime;
        }
    }

    /// <summary>
    /// Builds the single-player result panel for modes 1, 2 and 3. Every branch requires the player
    /// to be stopped and container2 to be closed, then opens container2 at once. This makes each
    /// branch run a single time even though Update keeps calling the method.
    /// </summary>
    void Result_Mode() {

        //聯網block
        if ((int)XML_DB.g_lis_GV_I[50].nValue >= 10) {
            // Networked modes are handled by Result_Mode_Multiplayer instead.
            return;
        }

        int _k, _Ranking = g_nTotalCar;
        int _nTimingBest, _nTimingNow;
        JetAI _script = g_scpt_PlayerAI;
        string _strLang = "ENG";
        Color _Label_rgb;

        //守住時間模式 (Survive for xx seconds. 20091118)
        if (_script.g_bRun == false && container2.enabled == false &&
		    (int)XML_DB.g_lis_GV_I[50].nValue == 3) {

            // Enabling container2 here is the latch that keeps this branch from running again on
            // later calls.
            container1.setEnabled(false);
            container3.setEnabled(false);
            container2.setEnabled(true);
            CreateTraps.g_b_Allow = false;
            // The current camera view is saved before slot 11 is forced to 3 for the result
            // screen, so it can be restored later.
            g_nPrev_View_Type = (int)XML_DB.g_lis_GV_I[11].nValue;
            XML_DB.g_lis_GV_I[11].nValue = 3;
            image28.setEnabled(false);
            if (g_n_No_Restart == 1) {
                image54.setEnabled(true);
                button4.setEnabled(false);
            }

            _nTimingBest = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore3;
            print("best " + _nTimingBest);
            // Times are stored as hundredths of a second, floored. For example, 12.345 s becomes
            // 1234. Lower is better.
            _nTimingNow = Mathf.FloorToInt(_script.g_fCircleTime * 100f);
            // A stored best of 0 means no record yet. The first winning time becomes the best.
            if (_nTimingBest == 0 && g_bWin) {
                _nTimingBest = _nTimingNow;
                XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore3 = _nTimingNow;
            }
            // A later win only replaces the record when it is faster. Losses never touch the
            // stored best.
            if (g_bWin && _nTimingNow < _nTimingBest) {
                XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore3 = _nTimingNow;
                _nTimingBest = _nTimingNow;
            }
            print(_nTimingNow);
            label5.label.text = Int_2_Time(_nTimingBest);
            label6.label.text = Int_2_Time(_nTimingNow);
            label7.label.text = g_strPlayer_Time;

            if (g_bWin == true) {
                label8.label.text = g_nTg_Award.ToString();
                image27.image = Resources.Load("game/over_ui_good_" + XML_DB.g_str_Lang) as Texture;

                // Get_Award adds the reward to slot 0 and saves. The same amount is also added to
                // slot 49, and the data is saved again.
                Get_Award(g_nTg_Award);
                XML_DB.clsBaseIntValue _clsGVtmp = XML_DB.g_lis_GV_I[49];
                _clsGVtmp.nValue = (int)_clsGVtmp.nValue + g_nTg_Award;
                XML_DB.GV_Save();
                button5.setEnabled(false); //next stage
                // The next-stage button is only enabled when a scene with a higher ID exists.
                if (gDat_Battle.g_s_nSceneID < (XML_DB.g_lis_Scene.Count - 1)) {
                    button5.setEnabled(true);
                }
            } else {
                label8.label.text = "0";
                image27.image = Resources.Load("game/over_ui_failure_" + _strLang) as Texture;
                button5.setEnabled(false);
            }
            // Save_Weapon runs in every result branch, win or lose.
            Save_Weapon();
            _Label_rgb = new Color();
            _Label_rgb.r = 0;
            _Label_rgb.g = 1f;
            _Label_rgb.b = 1f;
            _Label_rgb.a = 1f;
            label28.label.text = XML_Get_ITEM_Text("label28", 3);
            label28.setColor(_Label_rgb);
        }

        //守住進度模式(1-second defense 20091023)
        if (_script.g_bRun == false && container2.enabled == false &&
		    (int)XML_DB.g_lis_GV_I[50].nValue == 2) {

            container1.setEnabled(false);
            container2.setEnabled(true);
            CreateTraps.g_b_Allow = false;
            g_nPrev_View_Type = (int)XML_DB.g_lis_GV_I[11].nValue;
            XML_DB.g_lis_GV_I[11].nValue = 3;
            image28.setEnabled(false);
            if (g_n_No_Restart == 1) {
                image54.setEnabled(true);
                button4.setEnabled(false);
            }

            _nTimingBest = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore2;
            _nTimingNow = Mathf.FloorToInt(_script.g_fCircleTime * 100f);
            // In this mode success is judged by armor left above 0, not by g_bWin. The same test
            // guards the best-time update and the reward below.
            if (_nTimingBest == 0 && _script.g_nArmorDefend > 0) {
                _nTimingBest = _nTimingNow;
                XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore2 = _nTimingNow;
            }
            if (_script.g_nArmorDefend > 0 && _nTimingNow < _nTimingBest) {
                XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nScore2 = _nTimingNow;
                _nTimingBest = _nTimingNow;
            }
            label5.label.text = Int_2_Time(_nTimingBest);
            label6.label.text = Int_2_Time(_nTimingNow);
            label7.label.text = g_strPlayer_Time;
            if (g_bWin == false) {
            }

            _Label_rgb = new Color();
            _Label_rgb.r = 0;
            _Label_rgb.g = 1f;
            _Label_rgb.b = 132f / 255f;
            _Label_rgb.a = 1f;
            label28.label.text = XML_Get_ITEM_Text("label28", 2);
            label28.setColor(_Label_rgb);

            if (_script.g_nArmorDefend > 0) {
                label8.label.text = g_nTg_Award.ToString();
                Get_Award(g_nTg_Award);
                XML_DB.clsBaseIntValue _clsGVtmp = XML_DB.g_lis_GV_I[49];
                _clsGVtmp.nValue = (int)_clsGVtmp.nValue + g_nTg_Award;
                XML_DB.GV_Save();
                if (_nTimingBest == _script.g_nScore) {
                    image27.image = Resources.Load("game/over_ui_perfect_" + _strLang) as Texture;
                } else {
                    image27.image = Resources.Load("game/over_ui_good_" + _strLang) as Texture;
                }

                if (gDat_Battle.g_s_nSceneID < (XML_DB.g_lis_Scene.Count - 1)) {
                    button5.setEnabled(true);
                }
            } else {
                image27.image = Resources.Load("game/over_ui_failure_" + _strLang) as Texture;
                button5.setEnabled(false);
            }
            Save_Weapon();
        }

        //賽車模式下Mode A 結算模式
        if (_script.g_bRun == false && container2.enabled == false &&
		    (int)XML_DB.g_lis_GV_I[50].nValue == 1) {

            container1.setEnabled(false);
            container2.setEnabled(true);
            CreateTraps.g_b_Allow = false;
            g_nPrev_View_Type = (int)XML_DB.g_lis_GV_I[11].nValue;
            XML_DB.g_lis_GV_I[11].nValue = 3;
            if (g_n_No_Restart == 1) {
                image54.setEnabled(true);
                button4.setEnabled(false);
            }

            // Race-mode rank compares accumulated race times. Each opponent whose time is greater
            // than or equal to the player's lowers the rank by one, so ties favour the player.
            float _facTimeMe = _script.g_faccRaceTime;

            _Ranking = g_nTotalCar;
            for (_k = 1; _k < g_nTotalCar; _k++) {
                _script = gobjs_Car[_k].GetComponent<JetAI>();
                float _facTimeEnemy = _script.g_faccRaceTime;
                // Example: 4 cars, player 60 s, opponents 58, 62 and 65 s. Two opponents are at or
                // above 60, so the rank is 4 − 2 = 2.
                if (_facTimeEnemy >= _facTimeMe) {
                    _Ranking -= 1;
                }
            }
            g_nPlayer_Rank = _Ranking;
            // nRank keeps the best (lowest) finishing place for this scene. It is only overwritten
            // by a better place.
            int nSmallestRank = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank;
            if (g_nPlayer_Rank < nSmallestRank) {
                XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank = g_nPlayer_Rank;
                nSmallestRank = g_nPlayer_Rank;
            }
            label5.label.text = (nSmallestRank.ToString());
            label6.label.text = (g_nPlayer_Rank.ToString());
            label7.label.text = g_strPlayer_Time;


            // Only places 1 to 3 are paid. PrizeType0 holds the amounts joined by underscores,
            // indexed by place − 1. For example, "300_200_100" pays 200 for second place.
            if (g_nPlayer_Rank < 4) { //3小以內 
                string[] _strTmpAward = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
                label8.label.text = _strTmpAward[g_nPlayer_Rank - 1];

                int _nTmpAward = 0;
                _nTmpAward = int.Parse(_strTmpAward[g_nPlayer_Rank - 1]);
                Get_Award(_nTmpAward);
                XML_DB.clsBaseIntValue _clsGVtmp = XML_DB.g_lis_GV_I[49];
                _clsGVtmp.nValue = (int)_clsGVtmp.nValue + int.Parse(_strTmpAward[g_nPlayer_Rank - 1]);
                XML_DB.GV_Save();

                button5.setEnabled(false);
                label22.setEnabled(false);
                if (gDat_Battle.g_s_nSceneID < (XML_DB.g_lis_Scene.Count - 1)) {
                    button5.setEnabled(true);

                    // Finishing in the top three also unlocks the next scene if its lock flag is
                    // 1. label22 is shown only when an unlock actually happened.
                    int _nNextSceneID = gDat_Battle.g_s_nSceneID + 1;
                    string _sf_scenedata = XML_DB.g_lis_BaseValue_S[15].sValue + _nNextSceneID.ToString();
                    int nNextLock = XML_DB.lis_SceneData[_nNextSceneID].nLock;
                    if (nNextLock == 1) {
                        XML_DB.lis_SceneData[_nNextSceneID].nLock = 0;
                        XML_DB.GV_Save();
                        label22.setEnabled(true);
                    }
                }
            }

            _Label_rgb = new Color();
            _Label_rgb.r = 1f;
            _Label_rgb.g = 128f / 255f;
            _Label_rgb.b = 128f / 255f;
            _Label_rgb.a = 1f;
            label28.label.text = XML_Get_ITEM_Text("label28", 1);
            label28.setColor(_Label_rgb);
            image27.setEnabled(true);


            // The banner and rank badge are chosen per place. Places above 3 get the failure
            // banner, and the badge is hidden.
            switch (g_nPlayer_Rank) {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + _strLang) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + _strLang) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + _strLang) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
            }
            if (g_nPlayer_Rank > 3) {
                image27.image = Resources.Load("game/over_ui_failure_" + _strLang) as Texture;
                image28.setEnabled(false);
            }
            Save_Weapon();
        }
    }

    /// <summary>
    /// Fills the networked results table while container5 is open. Each room member with a place
    /// set (nRank not −1) is written into the row at that zero-based place. Places outside 0–5 are
    /// ignored. The local player's row is coloured magenta.
    /// </summary>
    void Result_Menu_Multiplayer() {
        if (container5.enabled == false) return;
        for (int i = 0; i < NetCoreWork.g_lis_RoomMember.Count; i++) {
            if (NetCoreWork.g_lis_RoomMember[i].nRank != -1) {
                int _rank = NetCoreWork.g_lis_RoomMember[i].nRank;
                if (_rank >= 0 && _rank < 6) {
                    g_lis_ResultGUIItems[_rank].lblName.label.text = NetCoreWork.g_lis_RoomMember[i].strName;
                    g_lis_ResultGUIItems[_rank].lblScore.label.text = NetCoreWork.g_lis_RoomMember[i].nScore.ToString();
                    // The local player is identified by its index in the room list matching
                    // g_n_ChatRoomSeqID.
                    if (i == NetCoreWork.g_n_ChatRoomSeqID) {
                        g_lis_ResultGUIItems[_rank].lblName.color = Color.magenta;
                        g_lis_ResultGUIItems[_rank].lblName.labelColor = Color.magenta;
                        g_lis_ResultGUIItems[_rank].lblScore.color = Color.magenta;
                        g_lis_ResultGUIItems[_rank].lblScore.labelColor = Color.magenta;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Networked result flow for modes 15, 20 and 25. It refreshes the table on every call, then
    /// once, when the player stops and container2 is still closed, it computes the place, pays and
    /// records the reward, reports to the room, and opens the table.
    /// </summary>
    void Result_Mode_Multiplayer() {

        Result_Menu_Multiplayer();
        if ((int)XML_DB.g_lis_GV_I[50].nValue != 15 &&
		    (int)XML_DB.g_lis_GV_I[50].nValue != 20 &&
		    (int)XML_DB.g_lis_GV_I[50].nValue != 25) {

            return;
        }

        int _k, _Ranking = g_n_InitTotal;
        string _strLang = "ENG";
        int nAwardRankLimit = 3;
        // How many places are paid depends on the starting player count: 2–3 players pay 1 place,
        // 4–5 pay 2, and 6 pay 3. Any other count keeps the default of 3.
        switch (g_n_InitTotal) {
            case 2:
                nAwardRankLimit = 1;
                break;
            case 3:
                nAwardRankLimit = 1;
                break;
            case 4:
                nAwardRankLimit = 2;
                break;
            case 5:
                nAwardRankLimit = 2;
                break;
            case 6:
                nAwardRankLimit = 3;
                break;
        }

        JetAI _script;

        if (g_scpt_PlayerAI.g_bRun == false && container2.enabled == false) {
            if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 ||
			    (int)XML_DB.g_lis_GV_I[50].nValue == 20 ||
			    (int)XML_DB.g_lis_GV_I[50].nValue == 25) {

                container1.setEnabled(false);
                container2.setEnabled(true);
                CreateTraps.g_b_Allow = false;
                g_nPrev_View_Type = (int)XML_DB.g_lis_GV_I[11].nValue;
                XML_DB.g_lis_GV_I[11].nValue = 3;
                if (g_n_No_Restart == 1) {
                    image54.setEnabled(true);
                    button4.setEnabled(false);
                }

                float _facTimeMe = g_scpt_PlayerAI.g_faccRaceTime;

                // The place starts at 1 and rises by one for each counted opponent with a strictly
                // shorter race time, so ties favour the player.
                _Ranking = 1;
                for (_k = 0; _k < NetCoreWork.g_lis_RoomMember.Count; _k++) {
                    if (_k != NetCoreWork.g_n_ChatRoomSeqID) {
                        // Because && binds tighter than ||, an opponent is skipped when its slot
                        // is not in use, or when its status is not 2 and it has no place yet.
                        if (NetCoreWork.g_lis_RoomMember[_k].nStatus != 2 &&
						    NetCoreWork.g_lis_RoomMember[_k].nRank == -1 ||
						    !NetCoreWork.g_lis_RoomMember[_k].bUse) {

                            continue;
                        }
						_script = g_list_scp_Player[_k];
                        float _facTimeEnemy = _script.g_faccRaceTime;
                        if (_facTimeEnemy < _facTimeMe) {
                            _Ranking += 1;
                        }
                    }
                }
                g_nPlayer_Rank = _Ranking;
                int nSmallestRank = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank;
                if (g_nPlayer_Rank < nSmallestRank) {
                    XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank = g_nPlayer_Rank;
                    nSmallestRank = g_nPlayer_Rank;
                }

                label5.label.text = (nSmallestRank.ToString());
                label6.label.text = (g_nPlayer_Rank.ToString());
                label7.label.text = g_strPlayer_Time;


                int _nTmpAward = 0;
                float _fEndingRate = 1;
                // The reward is scaled by car count: 2 cars → 0.25, 3 → 0.5, 5 → 1.5, 6 → 2. Any
                // other count, including 4, keeps 1.
                switch (g_nTotalCar) {
                    case 2:
                        _fEndingRate = 0.25f;
                        break;
                    case 3:
                        _fEndingRate = 0.50f;
                        break;
                    case 5:
                        _fEndingRate = 1.50f;
                        break;
                    case 6:
                        _fEndingRate = 2.00f;
                        break;
                }
                if (g_nPlayer_Rank <= nAwardRankLimit) {
                    // Win and loss tallies go to slots 63 and 64 for modes 15 and 20, and to slots
                    // 66 and 67 for mode 25.
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 ||
                        (int)XML_DB.g_lis_GV_I[50].nValue == 20) {
                        XML_DB.g_lis_GV_I[63].nValue += 1;
                    }
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 25) {
                        XML_DB.g_lis_GV_I[66].nValue += 1;
                    }
                    string[] _strTmpAward = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
                    int _nAwDefault4Single = int.Parse(_strTmpAward[g_nPlayer_Rank - 1]);
                    // Example: PrizeType0 "300_200_100", first place, 6 cars: 300 × 2 gives 600.
                    // The cast to int truncates any fraction.
                    _nTmpAward = (int)(_nAwDefault4Single * _fEndingRate);
                    label8.label.text = _nTmpAward.ToString();
                    NetCoreWork.g_Result_Score_Got = _nTmpAward;

                    Get_Award(_nTmpAward);
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 ||
                        (int)XML_DB.g_lis_GV_I[50].nValue == 20) {
                        XML_DB.clsBaseIntValue _clsGVtmp2 = XML_DB.g_lis_GV_I[41];
                        _clsGVtmp2.nValue = (int)_clsGVtmp2.nValue + _nTmpAward;
                        XML_DB.clsBaseIntValue _clsGVtmp3 = XML_DB.g_lis_GV_I[42];
                        _clsGVtmp3.nValue = (int)_clsGVtmp3.nValue + _nTmpAward;
                    }
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 25) {
                        XML_DB.clsBaseIntValue _clsGVtmp4 = XML_DB.g_lis_GV_I[68];
                        _clsGVtmp4.nValue = (int)_clsGVtmp4.nValue + _nTmpAward;
                        XML_DB.clsBaseIntValue _clsGVtmp5 = XML_DB.g_lis_GV_I[69];
                        _clsGVtmp5.nValue = (int)_clsGVtmp5.nValue + _nTmpAward;
                    }
                } else {
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 ||
                        (int)XML_DB.g_lis_GV_I[50].nValue == 20) {
                        XML_DB.g_lis_GV_I[64].nValue += 1;
                    }
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 25) {
                        XML_DB.g_lis_GV_I[67].nValue += 1;
                    }
                }
                XML_DB.GV_Save();
                // Message "110" sends the zero-based place and the reward to the room. The reward
                // is 0 when the player finished outside the paid places.
                NetCoreWork.Send(0,
                                 "110",
                                 (g_nPlayer_Rank - 1).ToString(),
                                 _nTmpAward.ToString(),
                                 string.Empty);

                button5.setEnabled(false);
                label22.setEnabled(false);

                Color _Label_rgb = new Color();
                _Label_rgb.r = 1f;
                _Label_rgb.g = 128f / 255f;
                _Label_rgb.b = 128f / 255f;
                _Label_rgb.a = 1f;
                label28.label.text = XML_Get_ITEM_Text("label28", (int)XML_DB.g_lis_GV_I[50].nValue);
                label28.setColor(_Label_rgb);
                image27.setEnabled(true);


                if (g_nPlayer_Rank <= nAwardRankLimit) {
                    switch (g_nPlayer_Rank) {
                        case 1:
                            image27.image = Resources.Load("game/over_ui_ordinary_" + _strLang) as Texture;
                            image28.image = Resources.Load("track/rank_1") as Texture;
                            break;
                        case 2:
                            image27.image = Resources.Load("game/over_ui_perfect_" + _strLang) as Texture;
                            image28.image = Resources.Load("track/rank_2") as Texture;
                            break;
                        case 3:
                            image27.image = Resources.Load("game/over_ui_good_" + _strLang) as Texture;
                            image28.image = Resources.Load("track/rank_3") as Texture;
                            break;
                    }
                }
                if (g_nPlayer_Rank > nAwardRankLimit) {
                    image27.image = Resources.Load("game/over_ui_failure_" + _strLang) as Texture;
                    image28.setEnabled(false);
                }
                Save_Weapon();

                // Opening container5 starts Result_Menu_Multiplayer filling the table on later
                // calls. The row pictures are hidden here.
                container5.setEnabled(true);
                container5.passive = false;

                for (int i = 0; i < g_lis_ResultGUIItems.Count; i++) {
                    g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
                }
            }
        }
    }

    /// <summary>
    /// Rotates the steering-wheel icon (image29) to follow the player's steering. Flying mode 0
    /// uses the chase spline position, mode 1 uses the steer direction × 30, and any other mode
    /// uses the line ID.
    /// </summary>
    void Menu_Wheel_Anim() {
        JetAI _script = g_scpt_PlayerAI;
        float _f_LineID = _script.flight.g_f_LineID;
        if (_script.flight.g_nFlyingMode == 0) {
            _f_LineID = _script.flight.g_v2_ChasePointSpline.x;
        } else if (_script.flight.g_nFlyingMode == 1) {
            _f_LineID = _script.flight.g_v2_SteerDir.x * 30;
        }
        // The angle moves 35% of the way to twice the input each frame. Example: steer 0.5 gives a
        // target of 2 × 15 = 30°, so from 0° the first frame reaches 10.5°.
        g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 2 * _f_LineID, 0.35f);
        image29.setRotation(g_f_Pic_tiring_angle);
    }

    /// <summary>
    /// Per-frame entry point. Nothing runs until both the XML data and the battle data report
    /// loaded.
    /// </summary>
    void Update() {

        if (XML_DB.g_bLoad_Done == false || gDat_Battle.g_bLoad_Done == false) {
            return;
        }

        //聯機新block
        if ((int)XML_DB.g_lis_GV_I[50].nValue >= 10 &&
		    g_b_All_Net_InGameReady == false) {

            // In networked modes, before all members are ready, the frame is skipped for the first
            // 3 s of accumulated time. After that the frame proceeds, and the readiness check at
            // the end keeps time nearly frozen.
            g_f_Time2StartNet += Time.deltaTime;
            if (g_f_Time2StartNet < 3f) {
			return;
		}
        }

        if (g_bReq_Init == true) {
            if ((int)XML_DB.g_lis_GV_I[50].nValue >= 10) {
                // Clearing every member's ready flag before InitG makes the readiness check at the
                // end of Update start from scratch.
                for (int k = 0; k < NetCoreWork.g_lis_RoomMember.Count; k++) {
                    NetCoreWork.g_lis_RoomMember[k].bInGameReady = false;
                }
            }

            g_bReq_Init = false;
            this.InitG();
        }


        Editor_Input();
        Sim_Keyboard();
        AndroidControlling_T2();
        InitPlaySet();
        Arrow_Anim();
        AndroidSpecKey();
        ResultMenu_Anim_Capture();
        CountDown_TimeBlock();
        MapPos_update();
        MapPos_update_Multi();
        Meter_update();

        SpeedUP_Menu_Effect();
        Menu_Wheel_Anim();

        Car_Moving();
        Opening_Show();
        Check_Server_Down();


        // Spreads the heavier checks over frames. The counter is raised before the switch, and
        // case 8 resets it to −1, so each of the nine cases runs once every nine frames.
        g_nRunCount += 1;
        switch (g_nRunCount) {
		case 0:
			Racing_Menu_Info ();
			break;
		case 1:
			Running_diff_mode ();
			break;
		case 2:
			Check_FB_Share ();
			break;
		case 3:
			Checking_FB_UserInfo ();
			break;
		case 4:
			Result_Mode ();
			break;
		case 5:
			Result_Mode_Multiplayer ();
			break;
		case 6:
			Check_IAB_Done ();
			break;
		case 7:
			Check_IAP_IOS_Done ();
			break;
		case 8:
			Check_IAP_AMZ_Done ();
			g_nRunCount = -1;
			break;

		}

        // Quitting is requested by button3 and carried out here, so the level change happens
        // outside the button callback.
        if (g_bReq_Quit == true) {
            g_bReq_Quit = false;

            Application.LoadLevel(1);
        }

        if ((int)XML_DB.g_lis_GV_I[50].nValue >= 10 &&
		    g_b_All_Net_InGameReady == false) {

            // Readiness holds only if every in-use member with status 2 has reported ready. This
            // frame's own ready message is sent either way.
            g_b_All_Net_InGameReady = true;
            for (int i = 0; i < NetCoreWork.g_lis_RoomMember.Count; i++) {
                if (NetCoreWork.g_lis_RoomMember[i].bUse &&
				    NetCoreWork.g_lis_RoomMember[i].nStatus == 2 &&
				    NetCoreWork.g_lis_RoomMember[i].bInGameReady == false) {

                    g_b_All_Net_InGameReady = false;
                }
            }
            print("in game ready " + NetCoreWork.g_lis_RoomMember[0].bInGameReady + "  " + NetCoreWork.g_lis_RoomMember[1].bInGameReady);
            NetCoreWork.Send2All_InGameReady();
            if (g_b_All_Net_InGameReady == true) {
                // Until everyone is ready, the time scale is cut to 0.001 so the race barely
                // advances. Full speed resumes once readiness holds.
                Time.timeScale = 1.0f;
            } else {
                Time.timeScale = 0.001f;
            }
            return;
        }


    }

    /// <summary>
    /// Adds the amount to the value in slot 0 and saves straight away. Callers add the same amount
    /// to other slots on their own.
    /// </summary>
    void Get_Award(int _Amount) {
        XML_DB.clsBaseIntValue _clsGVtmp = XML_DB.g_lis_GV_I[0];
        _clsGVtmp.nValue = (int)_clsGVtmp.nValue + _Amount;
        XML_DB.GV_Save();
    }

    /// <summary>
    /// Writes the track's waypoint file under the project's Resources/xml folder. For each of up to
    /// 300 objects named with the capture index and a three-digit number, it records the position
    /// and the points hit by rays cast to the right and left.
    /// </summary>
    public void button7_ClickUp(iGUIButton caller) {
        StreamWriter _strw = null;
        _strw = File.CreateText(Application.dataPath + "/Resources/xml/" + gDat_Battle.g_st_stWPFileName + ".XML");
        print(" saving WP " + Application.dataPath + "/Resources/xml/" + gDat_Battle.g_st_stWPFileName + ".XML");
        string strLine = "aaaa";
        _strw.WriteLine("<SCENE>");
        GameObject _go;
        Vector3 _v3;
        Vector3 _v3R; Vector3 _v3L;
        Ray _ray = new Ray();
        _v3R = new Vector3();
        _v3L = new Vector3();
        // Numbers are zero-padded to three digits: 7 → "SB_007", 42 → "SB_042", 150 → "SB_150".
        // Numbers with no matching object are skipped.
        for (int cc = 0; cc < 300; cc++) {
            if (cc < 10) {
                _go = GameObject.Find("T" + g_n_SB_Capture + "SB_00" + cc);
            } else if (cc >= 10 && cc < 100) {
                _go = GameObject.Find("T" + g_n_SB_Capture + "SB_0" + cc);
            } else {
                _go = GameObject.Find("T" + g_n_SB_Capture + "SB_" + cc);
            }

            if (_go) {
                _v3 = _go.transform.position;
                // The ray starts 0.2 above the waypoint and reaches up to 1000 units each way.
                _v3.y += 0.2f;
                RaycastHit _hitRay;
                _ray.origin = _v3;
                _ray.direction = _go.transform.right;
                if (Physics.Raycast(_ray, out _hitRay, 1000f)) {
                    // If a ray hits nothing, the side point keeps its value from the previous
                    // waypoint, or zero for the first one.
                    _v3R = _hitRay.point;
                }
                _ray.direction = -_go.transform.right;
                if (Physics.Raycast(_ray, out _hitRay, 1000f)) {
                    _v3L = _hitRay.point;
                }

                strLine = string.Format("<WAYPOINT ID=\"" + cc + "\" x0=\""
                                        + _v3.x + "\" y0=\""
                                        + _v3.y + "\" z0=\""
                                        + _v3.z + "\" x1=\""
                                        + _v3R.x + "\" y1=\""
                                        + _v3R.y + "\" z1=\""
                                        + _v3R.z + "\" x2=\""
                                        + _v3L.x + "\" y2=\""
                                        + _v3L.y + "\" z2=\""
                                        + _v3L.z);
                strLine += "\" >" + cc + "</WAYPOINT>";
                _strw.WriteLine(strLine);
            }
        }
        _strw.WriteLine("</SCENE>\n");
        _strw.Close();
    }
    /// <summary>
    /// Leaves the result screen. Single-player modes below 5 set slot 44 to 1, save weapons and ask
    /// for the track select. Networked modes tell the room the game ended unfinished. Both then set
    /// g_bReq_Quit, which Update turns into loading level 1.
    /// </summary>
    public void button3_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
        if ((int)XML_DB.g_lis_GV_I[50].nValue < 5) {
            XML_DB.g_lis_GV_I[44].nValue = 1;
            Save_Weapon();
            g_bReqGotoTrackSel = true;
        }

        if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 ||
            (int)XML_DB.g_lis_GV_I[50].nValue == 20 ||
            (int)XML_DB.g_lis_GV_I[50].nValue == 25) {

            NetCoreWork.g_n_Stage = 20;
            NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
            NetCoreWork.g_n_OtherGameQuit = 0;
        }

        g_bReq_Quit = true;
        print(" 44 " + XML_DB.g_lis_GV_I[44].nValue + " mode " + XML_DB.g_lis_GV_I[50].nValue + "  49  " + XML_DB.g_lis_GV_I[49].nValue);
    }
    /// <summary>
    /// Weapons are saved before restarting, so the restart begins from the stored loadout.
    /// </summary>
    public void button4_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
        Save_Weapon();

        reStartGame();

    }


} //#End Class
