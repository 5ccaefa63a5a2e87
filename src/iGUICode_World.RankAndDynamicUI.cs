/*
 * Fetches a ranking list from a server in a coroutine and shows it on a ten-row board inside
 * scrollView2. IGUI_ITEM_Binding fills four ten-slot widget arrays, and it must run first because
 * both other methods index those arrays. Create_Dynam_UI_One_Per_Frame positions one of those
 * widgets per call and sets g_b_DynamCreate after forty calls. GetIndvDailyTotal parses the
 * response into lis_RankData and hands off to Update_SV_Content, which shows or hides each row's
 * widgets from its bUse flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	private IEnumerator GetIndvDailyTotal (string _Type, string _TypeTime, string _TypeGet)
	{
		image201.setEnabled(false);
		
		// The start time sent is GV_I[32] less 28800; a stored value of 100000 sends 71200.
		int nBaseTimeStart = (int)XML_DB.g_lis_GV_I[32].nValue - 28800;

		WWWForm form = new WWWForm ();
		form.AddField (XML_DB.g_lis_BaseValue_S[130].sValue, g_n_LimitScore);
		form.AddField (XML_DB.g_lis_BaseValue_S[131].sValue, _TypeGet);
		form.AddField (XML_DB.g_lis_BaseValue_S[132].sValue, _Type);
		form.AddField (XML_DB.g_lis_BaseValue_S[133].sValue, XML_DB.g_lis_BaseValue_S[157].sValue); //GameID
		form.AddField (XML_DB.g_lis_BaseValue_S[134].sValue, _TypeTime);
		form.AddField (XML_DB.g_lis_BaseValue_S[135].sValue, nBaseTimeStart);

		WWW www = new WWW (g_GetIndvDailyTotalUrl, form);
		yield return www; 
		print (www.text);

		image233.setEnabled(false);

		// An empty body shows image201 and leaves the rows as they were, while the body "Empty"
		// clears every row.
		if (www.text == "") {
			image201.setEnabled(true);
		} else if (www.text == "Empty") {
			label17.label.text = g_str_LB_T_17_2;
			for (int i = 0; i < lis_RankData.Count; i++) lis_RankData [i].bUse = false;
			Update_SV_Content ((int)XML_DB.g_lis_GV_I[24].nValue);
		} else {
			label17.label.text = g_str_LB_T_17_2;

			g_nCreateCount = 0;

			// Splitting on both tab and newline gives a flat run of name, score and car id
			// triplets. For "A\t100\t2\nB\t90\t5\n" there are seven pieces, the last one empty,
			// and 7 / 3 gives 2 rows, so the leftover piece is ignored.
			string[] arr = www.text.Split ('\t', '\n');
			Rect rect = scrollView2.getAbsoluteRect();
			g_rect_ScrollView2 = scrollView2.getAbsoluteRect();
			
			int nCount = arr.Length / 3;
			// Every row is cleared first, so rows past the new count end up hidden by
			// Update_SV_Content.
			for (int i = 0; i < lis_RankData.Count; i++) lis_RankData [i].bUse = false;
			for (int i = 0 ; i < nCount ; i++) {
				lis_RankData [i].strName = arr[3*i];
				string sTT = arr[3*i+1];
				// int.Parse throws FormatException on a non-numeric score or car id, which ends
				// the coroutine before the controls below are re-enabled.
				lis_RankData [i].nScore = int.Parse(sTT);
				sTT = arr[3*i+2];
				lis_RankData [i].nCarPicID = int.Parse(sTT);
				lis_RankData [i].bUse = true;
				
				
			}

			Update_SV_Content ((int)XML_DB.g_lis_GV_I[24].nValue);
		}
		// Runs after all three branches and frees the list and the three buttons again.
		dropDownList1.passive = false;
		button47.passive = false;
		button48.passive = false;
		button49.passive = false;
	}
	/// <summary>
	/// Only types 1, 2 and 10 show a car image, loaded from Resources as "car/rank_car" plus the
	/// row's nCarPicID, so id 5 loads car/rank_car5. Unused rows hide their image, name and score,
	/// and the rank number labels are never changed here.
	/// </summary>
	private void Update_SV_Content(int _type)
	{
		iGUIElement[] aS = scrollView2.allItems;
		int nCarID;
		for (int i = 0; i < lis_RankData.Count; i++) {
			if (i < lis_RankData.Count) {
				if (lis_RankData [i].bUse) {
					g_rank_iGUI_Name[i].setEnabled(true);
					g_rank_iGUI_Name[i].label.text = lis_RankData [i].strName;
					if (_type == 1 || _type == 2 || _type == 10){
						g_rank_iGUImage[i].setEnabled(true);
						nCarID = lis_RankData[i].nCarPicID;
						g_rank_iGUImage[i].image = Resources.Load("car/rank_car" + nCarID.ToString ()) as Texture;
					}
					g_rank_iGUI_Value[i].setEnabled(true);
					g_rank_iGUI_Value[i].label.text = lis_RankData [i].nScore.ToString();
				} else {
					g_rank_iGUImage[i].setEnabled(false);
					g_rank_iGUI_Name[i].setEnabled(false);
					g_rank_iGUI_Value[i].setEnabled(false);
				}
				// For any other type this hides the image even on a used row.
				if (_type != 1 && _type != 2 && _type != 10) {
					g_rank_iGUImage[i].setEnabled(false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Row i uses image250+i for the car, label184+i for the rank, label194+i for the name and
	/// label204+i for the score.
	/// </summary>
	private void IGUI_ITEM_Binding ()
	{
		g_rank_iGUImage [0] = image250;
		g_rank_iGUImage [1] = image251;
		g_rank_iGUImage [2] = image252;
		g_rank_iGUImage [3] = image253;
		g_rank_iGUImage [4] = image254;
		g_rank_iGUImage [5] = image255;
		g_rank_iGUImage [6] = image256;
		g_rank_iGUImage [7] = image257;
		g_rank_iGUImage [8] = image258;
		g_rank_iGUImage [9] = image259;
		//
		g_rank_iGUI_Num [0] = label184;
		g_rank_iGUI_Num [1] = label185;
		g_rank_iGUI_Num [2] = label186;
		g_rank_iGUI_Num [3] = label187;
		g_rank_iGUI_Num [4] = label188;
		g_rank_iGUI_Num [5] = label189;
		g_rank_iGUI_Num [6] = label190;
		g_rank_iGUI_Num [7] = label191;
		g_rank_iGUI_Num [8] = label192;
		g_rank_iGUI_Num [9] = label193;
		//
		g_rank_iGUI_Name [0] = label194;
		g_rank_iGUI_Name [1] = label195;
		g_rank_iGUI_Name [2] = label196;
		g_rank_iGUI_Name [3] = label197;
		g_rank_iGUI_Name [4] = label198;
		g_rank_iGUI_Name [5] = label199;
		g_rank_iGUI_Name [6] = label200;
		g_rank_iGUI_Name [7] = label201;
		g_rank_iGUI_Name [8] = label202;
		g_rank_iGUI_Name [9] = label203;
		//
		g_rank_iGUI_Value [0] = label204;
		g_rank_iGUI_Value [1] = label205;
		g_rank_iGUI_Value [2] = label206;
		g_rank_iGUI_Value [3] = label207;
		g_rank_iGUI_Value [4] = label208;
		g_rank_iGUI_Value [5] = label209;
		g_rank_iGUI_Value [6] = label210;
		g_rank_iGUI_Value [7] = label211;
		g_rank_iGUI_Value [8] = label212;
		g_rank_iGUI_Value [9] = label213;
	}
	

	
	
	
	#region Generate UI ELEMENT On Demand...
	/// <summary>
	/// g_n_UI_CreateCount picks the row, 0 to 9, and g_n_UI_CreateTypeCount picks the column: 0
	/// rank, 1 name, 2 car image, 3 score.
	/// </summary>
	private void Create_Dynam_UI_One_Per_Frame () {
		
		if (g_b_DynamCreate) return;
		
		int i = g_n_UI_CreateCount;
		Rect vRect = scrollView2.getAbsoluteRect();
		Vector2 vv;

		if (g_n_UI_CreateTypeCount == 0)
		{
			vv.x = vRect.width * 0.019f;
			// Each row is a third of the view height, and the widget is 0.67 of that, offset by
			// 0.167. In a 300-pixel view, row 2 starts at 16.7 + 200 = 216.7 and is 67 high.
			vv.y = 0.167f * (vRect.height / 3.0f) + (vRect.height / 3.0f) * i;
			
			g_rank_iGUI_Num[i].label.text = (i + 1).ToString();
			g_rank_iGUI_Num[i].layer = 1;
			g_rank_iGUI_Num[i].setPosition(vv);
			g_rank_iGUI_Num[i].style.alignment = TextAnchor.MiddleCenter;
			g_rank_iGUI_Num[i].setDynamicFontSize(0.8f);
			g_rank_iGUI_Num[i].setWidth(vRect.width * 0.1f);
			g_rank_iGUI_Num[i].setHeight(vRect.height / 3.0f * 0.67f );
		}
		if (g_n_UI_CreateTypeCount == 1)
		{
			vv.x = vRect.width * 0.13f;
			vv.y = 0.167f * (vRect.height / 3.0f) + (vRect.height / 3.0f) * i;
			g_rank_iGUI_Name[i].label.text = string.Empty;
			g_rank_iGUI_Name[i].layer = 1;
			g_rank_iGUI_Name[i].setPosition(vv);
			g_rank_iGUI_Name[i].style.alignment = TextAnchor.MiddleLeft;
			g_rank_iGUI_Name[i].setDynamicFontSize(0.6f);
			g_rank_iGUI_Name[i].setWidth(vRect.width * 0.4f);
			g_rank_iGUI_Name[i].setHeight(vRect.height / 3.0f * 0.67f );
		}
		if (g_n_UI_CreateTypeCount == 2)
		{
			g_rank_iGUImage[i].image = Resources.Load("car/rank_car0") as Texture;
			
			vv.x = 0.609f * vRect.width;
			vv.y = 0.167f * (vRect.height / 3.0f) + (vRect.height / 3.0f) * i;
			
			g_rank_iGUImage[i].scaleMode = ScaleMode.ScaleToFit;
			g_rank_iGUImage[i].setPosition(vv);
			g_rank_iGUImage[i].setWidth(vRect.width * 0.1f);
			g_rank_iGUImage[i].setHeight(vRect.height / 3.0f * 0.67f );
			
			
		}
		if (g_n_UI_CreateTypeCount == 3)
		{
			vv.x = vRect.width * 0.6609f;
			vv.y = 0.167f * (vRect.height / 3.0f) + (vRect.height / 3.0f) * i;
			
			g_rank_iGUI_Value[i].label.text = string.Empty;
			g_rank_iGUI_Value[i].layer = 1;
			g_rank_iGUI_Value[i].setPosition(vv);
			g_rank_iGUI_Value[i].style.alignment = TextAnchor.MiddleRight;
			g_rank_iGUI_Value[i].setDynamicFontSize(0.6f);
			g_rank_iGUI_Value[i].setWidth(vRect.width * 0.3f);
			g_rank_iGUI_Value[i].setHeight(vRect.height / 3.0f * 0.67f );
		}
		
		
		// After ten rows the column advances. After the fourth column the bar is set to 100, and
		// later calls return at once.
		g_n_UI_CreateCount++;
		if (g_n_UI_CreateCount >= 10)
		{
			g_n_UI_CreateTypeCount++;
			g_n_UI_CreateCount = 0;
			if (g_n_UI_CreateTypeCount >= 4)
			{
				progressBar2.value = 100.0f;
				g_b_DynamCreate = true;
				return;
				
			}
		}
		
		// After name row 4 the count is 5, so the bar reads 45 + 15 + 5 = 65. The last step before
		// completion reads 99.
		progressBar2.value = 45 + g_n_UI_CreateTypeCount * 15 + g_n_UI_CreateCount;
		
	
	}
	#endregion
}
