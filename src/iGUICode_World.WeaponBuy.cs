/*
 * Handles the weapon detail panel plus a few shop info buttons and picker sliders. For the car in
 * g_lis_GV_I[33], each weapon slot keeps an nWD_Sel_ index changed by the arrows and an nWD_L_
 * index that buy and select copy it into. g_n_WeaponDeal_Sel_One picks the slot: 0 launcher, 1
 * rocket with six sub-types in g_n_WeaponDeal_Sel_Two, 2 gun, 3 mine. Buying charges through
 * WeaponDetail_Buy_inner before copying and calls WeaponDetail_Buy_In; selecting copies without a
 * charge. Each path saves and ends with WeaponDetail_Display.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	
	
	//-ps- 武器详细 挑选 上下箭头
	private void WeaponDetail_Select_Arrow(int _Dir)
	{
		// Steps the nWD_Sel_ index of the current slot by one; any negative _Dir means back. The
		// index is clamped to 0 .. nMax - 1.
		int nSel = g_n_WeaponDeal_Sel_One;
		int nSelectedType = g_n_WeaponDeal_Sel_Two;
		// nMax comes from Get_WeaponDetail_Item_Size for this slot and sub-type. Example with nMax
		// 4: index 3 stepped forward becomes 4 and is held at 3; index 0 stepped back becomes -1
		// and is held at 0.
		int nMax = XML_DB.Get_WeaponDetail_Item_Size(nSel, nSelectedType);
		
		// nSel_P stays 0 when the slot or rocket sub-type matches no branch, and 0 is then what
		// gets displayed.
		int nSel_P = 0;
		if(nSel == 0)
		{
			if(_Dir < 0)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher--;
				if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher = 0;
				}
			}else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher++;
				if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher >= nMax)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher = nMax - 1;
				}
			}
			nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher;
			
			// Only the launcher and gun slots call a Change_Car_ method while browsing. Rocket and
			// mine steps only refresh the display.
			Change_Car_MLauncher(nSel_P);
		}
		
		if(nSel == 1)
		{
			// Each rocket sub-type from 0 to 5 keeps its own Sel field, so browsing one sub-type
			// leaves the others where they were.
			if(nSelectedType == 0)
			{
				if(_Dir < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground--;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground < 0)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground = 0;
					}
				}else
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground++;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground >= nMax)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground = nMax - 1;
					}
				}
				nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground;
			}else
			if(nSelectedType == 1)
			{
				if(_Dir < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky--;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky < 0)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky = 0;
					}
				}else
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky++;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky >= nMax)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky = nMax - 1;
					}
				}
				nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky;
			}else
			if(nSelectedType == 2)
			{
				if(_Dir < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground--;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground < 0)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground = 0;
					}
				}else
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground++;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground >= nMax)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground = nMax - 1;
					}
				}
				nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground;
			}else
			if(nSelectedType == 3)
			{
				if(_Dir < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky--;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky < 0)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky = 0;
					}
				}else
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky++;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky >= nMax)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky = nMax - 1;
					}
				}
				nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky;
			}else
			if(nSelectedType == 4)
			{
				if(_Dir < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground--;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground < 0)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground = 0;
					}
				}else
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground++;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground >= nMax)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground = nMax - 1;
					}
				}
				nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground;
			}else
			if(nSelectedType == 5)
			{
				if(_Dir < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky--;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky < 0)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky = 0;
					}
				}else
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky++;
					if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky >= nMax)
					{
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky = nMax - 1;
					}
				}
				nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky;
			}
		}
		
		if(nSel == 2)
		{
			
			if(_Dir < 0)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun--;
				if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun = 0;
				}
			}else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun++;
				if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun >= nMax)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun = nMax - 1;
				}
			}
			nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun;

			// Gun counterpart of the launcher call above, passing the clamped index.
			Change_Car_Gun(nSel_P);
		}
		
		if(nSel == 3)
		{
			if(_Dir < 0)
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine--;
				if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine < 0)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine = 0;
				}
			}else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine++;
				if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine >= nMax)
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine = nMax - 1;
				}
			}
			// Mines, like rockets, change no car part here.
			nSel_P = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine;
		}
		// Redraws using the shared slot and sub-type fields and the index just reached.
		WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSel_P);	
	}
	
	//-bs- 武器详细 挑选 上箭头 
	public void image234_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Negative direction, so the index moves toward 0.
		WeaponDetail_Select_Arrow(-1);
	}
	
	//-bs- 武器详细 挑选 下箭头
	public void image235_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Positive direction, so the index moves toward nMax - 1.
		WeaponDetail_Select_Arrow(1);
	}
	
	//-ps- 武器详细 购入
	private bool WeaponDetail_Buy_inner(int _type,int _P,int _Seq)
	{
		// Charges for one item and reports success. Nothing is deducted unless every check for the
		// type passes, and any type other than 0 or 1 returns false. Type 0 needs the full price
		// _P in g_lis_GV_I[0].
		if(_type == 0)
		{
			if(XML_DB.g_lis_GV_I[0].nValue >= _P)
			{
				XML_DB.g_lis_GV_I[0].nValue -= _P;	
				// Saves and refreshes the money label straight after the deduction, before the
				// caller records the item.
				XML_DB.GV_Save();
				Update_Label_money_now();
				return true;
			}			
		}
		if(_type == 1)
		{
			// Type 1 needs half the price, rounded down by integer division, from [0], plus 5 *
			// _Seq from g_lis_GV_I[22], where _Seq is the item index. Example: price 75 at index 2
			// costs 37 and 10. Index 0 takes nothing from [22].
			if(XML_DB.g_lis_GV_I[0].nValue >= _P/2 && XML_DB.g_lis_GV_I[22].nValue >= 5*_Seq)
			{
				XML_DB.g_lis_GV_I[0].nValue -= _P/2;	
				XML_DB.g_lis_GV_I[22].nValue -= 5*_Seq;
				
				XML_DB.GV_Save();
				Update_Label_money_now();
				return true;
			}			
		}
		return false;
	}
	private void WeaponDetail_Buy(int _type)
	{
		// Buys the item at the Sel index of the current slot. The price comes from
		// Get_WeaponDetail_Price for slot, sub-type and index, and the same index is passed as
		// _Seq for the type 1 cost.
		int nSel = g_n_WeaponDeal_Sel_One;
		int nSetlectedType = g_n_WeaponDeal_Sel_Two;	
		int nCurBuy_Type = 0;
		
		if(nSel == 0)
		{
			int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher);
			// nCurBuy_Type is set to the Sel index before the charge, so the final display shows
			// this item whether or not the purchase succeeds.
			nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher;
			//-ps- 确定扣钱购入
			if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher) == true)
			{ 
				// On success, the L field takes the Sel value and WeaponDetail_Buy_In records the
				// purchase for this car, slot, sub-type and index.
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher;
				
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
			}		
		}
		
		if(nSel == 1)
		{
			// Every rocket sub-type repeats the same price, charge, copy and record steps on its
			// own pair of fields.
			if(nSetlectedType == 0)
			{
				int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground);
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground;
				//-ps- 确定扣钱购入
				if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground) == true)
				{ 
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground;
					nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground;
					
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
				}	
			}else
				if(nSetlectedType == 1)
			{
				int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky);
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky;
				//-ps- 确定扣钱购入
				if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky) == true)
				{ 
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky;
					nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky;
					
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
				}	
			}else
				if(nSetlectedType == 2)
			{
				int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground);
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground;
				//-ps- 确定扣钱购入
				if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground) == true)
				{ 
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground;
					nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground;
					
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
				}	
			}else
				if(nSetlectedType == 3)
			{
				int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky);
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky;
				//-ps- 确定扣钱购入
				if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky) == true)
				{ 
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky;
					nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky;
					
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
				}	
			}else
				if(nSetlectedType == 4)
			{
				int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground);
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground;
				//-ps- 确定扣钱购入
				if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground) == true)
				{ 
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground;
					nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground;
					
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
				}	
			}else
				if(nSetlectedType == 5)
			{
				int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky);
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky;
				//-ps- 确定扣钱购入
				if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky) == true)
				{ 
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky;
					nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky;
					
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
				}	
			}
		}
		
		if(nSel == 2)
		{
			// The gun and mine slots follow the same steps as the launcher.
			int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun);
			nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun;
			//-ps- 确定扣钱购入
			if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun) == true)
			{ 
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun;
				
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
			}		
		}
		
		if(nSel == 3)
		{
			int nPrice = XML_DB.Get_WeaponDetail_Price(nSel, nSetlectedType, XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine);
			nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine;
			//-ps- 确定扣钱购入
			if(WeaponDetail_Buy_inner(_type,nPrice,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine) == true)
			{ 
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine;
				
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_lis_GV_I[33].nValue, nSel, nSetlectedType, nCurBuy_Type);
			}		
		}	
		
		
		// Saved on every call, including when no charge went through.
		XML_DB.GV_Save();
		
		// Redraws with the bought index, or with the browsed one if the charge failed.
		WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nCurBuy_Type);
	}	
	
	//-ps- 武器详细 挑选
	public void button126_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		// Copies the browsed index into the L field without charging.
		WeaponDetail_Select();
	}
	//-ps- 武器详细 IAP购入
	public void button127_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		// Type 0 charges the full price from g_lis_GV_I[0].
		WeaponDetail_Buy(0);
	}
	//-ps- 武器详细 金币购入
	public void button128_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		// Type 1 charges half the price plus 5 per index step from g_lis_GV_I[22].
		WeaponDetail_Buy(1);
	}
	//-ps- 武器详细 挑选
	private void WeaponDetail_Select()
	{
		// Copies the Sel index into the L field of the current slot, then saves and redraws with
		// that index. WeaponDetail_Buy_inner and WeaponDetail_Buy_In are not called, so no counter
		// changes here.
		int nSel = g_n_WeaponDeal_Sel_One;
		int nSelectedType = g_n_WeaponDeal_Sel_Two;	
		int nCurBuy_Type = 0;
		
		if(nSel == 0)
		{	
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher;
			nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher;	
		}
		
		if(nSel == 1)
		{
			// Only the rocket sub-type named by g_n_WeaponDeal_Sel_Two is copied; the other five
			// keep their L values.
			if(nSelectedType == 0)
			{	
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground;	
			}else
				if(nSelectedType == 1)
			{	
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky;	
			}else
				if(nSelectedType == 2)
			{	
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground;	
			}else
				if(nSelectedType == 3)
			{	
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky;	
			}else
				if(nSelectedType == 4)
			{	
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground;	
			}else
				if(nSelectedType == 5)
			{	
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky;
				nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky;	
			}
		}
		
		if(nSel == 2)
		{			
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun;
			nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun;	
		}
		
		if(nSel == 3)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine;
			nCurBuy_Type = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine;	
		}
		
		XML_DB.GV_Save();
		
		WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nCurBuy_Type);
	}
	
	//-bs- 看資料 主角展示項
	public void button129_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		//-ps- 常m印
		container10.setEnabled(true);
		// Each of the five info buttons enables container10 and passes its own detail id, 4 to 8,
		// to setup_shop_item_detail_show.
		setup_shop_item_detail_show(4);
	}
	//-bs- 看資料 主角強化項
	public void button130_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		//-ps- 常m印
		container10.setEnabled(true);
		setup_shop_item_detail_show(5);
	}
	//-bs- 看資料 武器展示項
	public void button131_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		//-ps- 常m印
		container10.setEnabled(true);
		setup_shop_item_detail_show(6);
	}
	//-bs- 看資料 武器強化項
	public void button132_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		//-ps- 常m印
		container10.setEnabled(true);
		setup_shop_item_detail_show(7);
	}
	//-bs- 看資料 _狄參 
	public void button133_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		//-ps- 常m印
		container10.setEnabled(true);
		setup_shop_item_detail_show(8);
	}
	
	//--智能 換車---------
	//--自由 換車---------
	//-ps- 智能 換車
	public void intHorizontalSlider1_DragEnd (iGUIIntHorizontalSlider caller){
		// Sel_Track_Slider applies the new position, followed by the same pair of Scene_Action
		// calls as the arrow button.
		Sel_Track_Slider();
		
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
	}

	//-ps- 自由 換車
	public void intHorizontalSlider2_DragEnd (iGUIIntHorizontalSlider caller){
		// Sets the car directly from the 1-based slider, so position 1 selects index 0.
		print ("slider2");
		
		//-ps- 目前隱藏
		string strObjName = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
		// The old car must be hidden before the index changes, because its tag is built from the
		// index.
		Show_Car(strObjName,false);
		
		//-ps- 開關 按鈕
		image142.setEnabled(true);
		image264.setEnabled(true);
		image143.setEnabled(true);
		image265.setEnabled(true);
		//-ps- 根據slider2計算
		XML_DB.g_lis_GV_I[33].nValue = (int)intHorizontalSlider2.value - 1;
		if(XML_DB.g_lis_GV_I[33].nValue <= 0)
		{
			image142.setEnabled(false);
			image264.setEnabled(false);
		}
		if(XML_DB.g_lis_GV_I[33].nValue >= XML_DB.lis_CarData.Count - 1)
		{
			image143.setEnabled(false);
			image265.setEnabled(false);
		}
		
		//-ps- 現在顯示物件
		string strObjName_1 = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
		Show_Car(strObjName_1,true);
		
	
		// Same refresh order as Car_Sel_Prev and Car_Sel_Next.
		sel_car();
		
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
		
		CarDetail_Display_FULL();
		Car_Skin_Init();
	}
	
	//-ps- 更新 增值 面板 文件
	private void AddCoins_Label_Update()
	{
		// The five coin button labels always use entry 0, because nSeq changes only after they are
		// set.
		int nSeq = 0; 	//-ps- amazon

		button35.label.text = XML_Get_ITEM_Text("button35", nSeq);
		button36.label.text = XML_Get_ITEM_Text("button36", nSeq);
		button37.label.text = XML_Get_ITEM_Text("button37", nSeq);
		button38.label.text = XML_Get_ITEM_Text("button38", nSeq);
		button39.label.text = XML_Get_ITEM_Text("button39", nSeq);
		// Only label118 follows the platform: entry 4 when g_n_PlatformID is 4, entry 2 when it is
		// 2, otherwise entry 0.
		if(XML_DB.g_n_PlatformID == 4)	nSeq = 4; 
		if(XML_DB.g_n_PlatformID == 2)	nSeq = 2; 
		
		label118.label.text = XML_Get_ITEM_Text("label118", nSeq);
	}
	
}
