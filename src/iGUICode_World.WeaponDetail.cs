/*
 * Checks for a pending in-app purchase result and drives the weapon-detail panel of the car
 * screen. Check_IAB_Done reads flags and strings kept in static fields of welvitra_iap_work and
 * matches them against configured strings in XML_DB. It credits coins through CoinsAdd_Update and
 * then clears the shared purchase fields. The click handlers store a category pair in
 * g_n_WeaponDeal_Sel_One and g_n_WeaponDeal_Sel_Two, then call WeaponDetail_Display with the item
 * the current car (lis_CarData at index g_lis_GV_I[33]) has loaded in that slot.
 * WeaponDetail_Display first resets every control, then sets the equip or buy controls and fills
 * text and pictures per category, using Show_WD_Missile_Detail_Info for launchers.
 */
using System;
using System.Runtime;
using System.Xml.Serialization;
using UnityEngine;
using Facebook;
using GoogleAds;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Does nothing unless g_n_PlatformID is 0 and welvitra_iap_work.g_n_complete is 1. The
    /// post-pass block and the post-fail block are separate ifs, not if/else, so both can run in
    /// the same call.
    /// </summary>
    void Check_IAB_Done()
    {
        if (g_n_PlatformID != 0)
            return;
        if (welvitra_iap_work.g_n_complete == 1)
        {
            if (welvitra_iap_work.g_n_post_pass == 1)
            {
                // The pass flag is cleared before any matching, so a given server reply is
                // inspected once even when none of the strings below match it.
                welvitra_iap_work.g_n_post_pass = 0;
                string str1 = (string)XML_DB.g_lis_BaseValue_S[240].sValue;
                string str2 = (string)XML_DB.g_lis_BaseValue_S[241].sValue;
                string str3 = (string)XML_DB.g_lis_BaseValue_S[242].sValue;
                string str4 = (string)XML_DB.g_lis_BaseValue_S[243].sValue;
                // A reply containing str3 or str4 resets g_n_complete and every shared purchase
                // field without crediting anything.
                if (welvitra_iap_work.g_str_server_verify.Contains(str3) || welvitra_iap_work.g_str_server_verify.Contains(str4))
                {
                    welvitra_iap_work.g_n_post_pass = 0;
                    welvitra_iap_work.g_n_complete = 0;
                    welvitra_iap_work.g_item_purchaseTime = string.Empty;
                    welvitra_iap_work.g_item_orderID = string.Empty;
                    welvitra_iap_work.g_item_payload = string.Empty;
                    welvitra_iap_work.g_str_server_verify = string.Empty;
                    welvitra_iap_work.g_itm_sku = string.Empty;
                }
                // A reply containing str1 credits coins. The SKU is tested against
                // g_lis_BaseValue_S[72] through [76] in that order, and the first match adds
                // g_lis_BaseValue_I[5] through [9]. For example, a SKU containing entry 74's text
                // adds entry 7's amount. Because these are substring tests taken in order, a SKU
                // containing two entries' texts is credited only for the earlier one. If nothing
                // matches, no coins are added but the fields are still cleared.
                if (welvitra_iap_work.g_str_server_verify.Contains(str1))
                {
                    // Resetting g_n_complete first closes the outer gate, so this purchase is not
                    // credited again on a later call.
                    welvitra_iap_work.g_n_complete = 0;
                    if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[72].sValue))
                    {
                        CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
                    }
                    else
                    {
                        if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[73].sValue))
                        {
                            CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
                        }
                        else
                        {
                            if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[74].sValue))
                            {
                                CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
                            }
                            else
                            {
                                if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[75].sValue))
                                {
                                    CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
                                }
                                else if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[76].sValue))
                                {
                                    CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);
                                }
                            }
                        }
                    }
                    // The purchase data is cleared only after crediting, because the SKU tests
                    // above read g_itm_sku.
                    welvitra_iap_work.g_item_purchaseTime = string.Empty;
                    welvitra_iap_work.g_item_orderID = string.Empty;
                    welvitra_iap_work.g_item_payload = string.Empty;
                    welvitra_iap_work.g_str_server_verify = string.Empty;
                    welvitra_iap_work.g_itm_sku = string.Empty;
                }
            }
            // This is the retry path for a failed post. The coroutine receives the current order
            // id, SKU and purchase time as string arguments evaluated now, so clearing those
            // fields below does not change what it gets.
            if (welvitra_iap_work.g_n_post_fail == 1)
            {
                StartCoroutine(this.PostPurchased(welvitra_iap_work.g_item_orderID, welvitra_iap_work.g_itm_sku, welvitra_iap_work.g_item_purchaseTime));
                welvitra_iap_work.g_n_post_fail = 0;
                string str2 = (string)XML_DB.g_lis_BaseValue_S[241].sValue;
                // If the order id contains g_lis_BaseValue_S[241], coins are credited with the
                // same SKU table as the pass path. Afterwards the same fields are cleared except
                // g_itm_sku, which keeps its value.
                if (welvitra_iap_work.g_item_orderID.Contains(str2))
                {
                    welvitra_iap_work.g_n_complete = 0;
                    if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[72].sValue))
                    {
                        CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
                    }
                    else
                    {
                        if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[73].sValue))
                        {
                            CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
                        }
                        else
                        {
                            if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[74].sValue))
                            {
                                CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
                            }
                            else
                            {
                                if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[75].sValue))
                                {
                                    CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
                                }
                                else if (welvitra_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[76].sValue))
                                {
                                    CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);
                                }
                            }
                        }
                    }
                    welvitra_iap_work.g_item_purchaseTime = string.Empty;
                    welvitra_iap_work.g_item_orderID = string.Empty;
                    welvitra_iap_work.g_item_payload = string.Empty;
                    welvitra_iap_work.g_str_server_verify = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Runs CarDetail_Select on the car currently picked in the detail view (g_n_Car_Detail_Sel).
    /// </summary>
    public void button102_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Select(g_n_Car_Detail_Sel);
    }

    /// <summary>
    /// Differs from button104 only by passing 0 instead of 1 as the second argument to
    /// CarDetail_buy. The display refresh comes after the buy so the panel shows the post-purchase
    /// state.
    /// </summary>
    public void button103_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_buy(g_n_Car_Detail_Sel, 0);
        CarDetail_Display_Update(g_n_Car_Detail_Sel);
    }

    public void button104_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_buy(g_n_Car_Detail_Sel, 1);
        CarDetail_Display_Update(g_n_Car_Detail_Sel);
    }

    /// <summary>
    /// Steps the grade selection down by one; button101 steps it up by one.
    /// </summary>
    public void button100_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Grade_Arrow(-1);
    }

    public void button101_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Grade_Arrow(1);
    }

    /// <summary>
    /// _Top picks the category (0 to 3). _Child picks a sub-slot and is only read when _Top is 1 (0
    /// to 5). _Seq is the item's index within that list. All values are looked up for the car at
    /// lis_CarData[g_lis_GV_I[33]].
    /// </summary>
    private void WeaponDetail_Display(int _Top, int _Child, int _Seq)
    {
        // Every category tab is set back to its onNormal background here, and the chosen tab later
        // gets its onHover background, so exactly one tab appears highlighted when _Top is 0 to 3.
        button113.style.normal.background = button113.style.onNormal.background;
        button114.style.normal.background = button114.style.onNormal.background;
        button115.style.normal.background = button115.style.onNormal.background;
        button116.style.normal.background = button116.style.onNormal.background;
        button117.style.normal.background = button117.style.onNormal.background;
        // All controls are switched off, then lines below restore the default layout. This shows
        // the left panel (image236, image237, label155) and both arrows, and hides the right panel
        // and the equip and buy buttons. The category code further down relies on this reset
        // coming first.
        button118.setEnabled(false);
        button119.setEnabled(false);
        button120.setEnabled(false);
        button121.setEnabled(false);
        button122.setEnabled(false);
        button123.setEnabled(false);
        button124.setEnabled(false);
        button125.setEnabled(false);
        button126.setEnabled(false);
        button127.setEnabled(false);
        button128.setEnabled(false);
        label155.setEnabled(false);
        label156.setEnabled(false);
        label157.setEnabled(false);
        image236.setEnabled(false);
        image237.setEnabled(false);
        image238.setEnabled(false);
        image239.setEnabled(false);
        image236.setEnabled(true);
        image237.setEnabled(true);
        label155.setEnabled(true);
        image238.setEnabled(false);
        image239.setEnabled(false);
        label156.setEnabled(false);
        image234.setEnabled(true);
        image235.setEnabled(true);
        button126.setEnabled(false);
        button127.setEnabled(false);
        button128.setEnabled(false);
        label157.setEnabled(false);
        // If WeaponDetail_Buy_Check is true for this car and item, or _Seq is 0, button126 is
        // offered only when the item differs from the one loaded in the matching slot. Otherwise
        // the two purchase buttons are shown instead.
        if ((XML_DB.WeaponDetail_Buy_Check((int)XML_DB.g_lis_GV_I[33].nValue, _Top, _Child, _Seq)) || (_Seq == 0))
        {
            if (_Top == 0)
            {
                if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher)
                {
                    button126.setEnabled(true);
                }
            }
            else
            {
                if (_Top == 1)
                {
                    // Each test also requires a specific _Child, so at most one of the six can
                    // enable button126. A _Child outside 0 to 5 leaves it disabled.
                    if ((_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground) && (_Child == 0))
                    {
                        button126.setEnabled(true);
                    }
                    if ((_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky) && (_Child == 1))
                    {
                        button126.setEnabled(true);
                    }
                    if ((_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground) && (_Child == 2))
                    {
                        button126.setEnabled(true);
                    }
                    if ((_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky) && (_Child == 3))
                    {
                        button126.setEnabled(true);
                    }
                    if ((_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground) && (_Child == 4))
                    {
                        button126.setEnabled(true);
                    }
                    if ((_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky) && (_Child == 5))
                    {
                        button126.setEnabled(true);
                    }
                }
                else
                {
                    if (_Top == 2)
                    {
                        if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun)
                        {
                            button126.setEnabled(true);
                        }
                    }
                    else if (_Top == 3)
                    {
                        if (_Seq != XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine)
                        {
                            button126.setEnabled(true);
                        }
                    }
                }
            }
        }
        else
        {
            // button127 costs the full price. button128 costs half (integer division, so 1501
            // gives 750) plus 5 * _Seq taken from g_lis_GV_I[22]; for example _Seq 3 needs 15.
            // Both start passive and become clickable only when g_lis_GV_I[0] and g_lis_GV_I[22]
            // cover their cost.
            int tmpPrice;
            tmpPrice = XML_DB.Get_WeaponDetail_Price(_Top, _Child, _Seq);
            button127.passive = true;
            button128.passive = true;
            button127.setEnabled(true);
            button128.setEnabled(true);
            label157.setEnabled(true);
            // The "c0" format prints the price as currency with no decimals, using the current
            // culture.
            button127.label.text = XML_Get_ITEM_Text("button127", 0) + "\n( " + tmpPrice.ToString("c0") + " )";
            button128.label.text = XML_Get_ITEM_Text("button128", 0) + "\n( " + (tmpPrice / 2).ToString("c0") + "  &  ADc: " + (5 * _Seq).ToString() + " )";
            if (((int)XML_DB.g_lis_GV_I[0].nValue) >= tmpPrice)
            {
                button127.passive = false;
            }
            if ((((int)XML_DB.g_lis_GV_I[0].nValue) >= (tmpPrice / 2)) && (((int)XML_DB.g_lis_GV_I[22].nValue) >= (5 * _Seq)))
            {
                button128.passive = false;
            }
        }
        // The left arrow is hidden on the first item. The right arrow is hidden on the last: with
        // an item count of 4, _Seq 3 gives 3 + 1 >= 4.
        if (_Seq == 0)
        {
            image234.setEnabled(false);
        }
        if ((_Seq + 1) >= XML_DB.Get_WeaponDetail_Item_Size(_Top, _Child))
        {
            image235.setEnabled(false);
        }
        // Launchers use only the left panel, filled by Show_WD_Missile_Detail_Info, and the method
        // returns here.
        if (_Top == 0)
        {
            button113.style.normal.background = button113.style.onHover.background;
            Show_WD_Missile_Detail_Info(_Top, _Child, _Seq);
            return;
        }
        // Rocket view: the six sub-tabs are shown and reset, then the one for _Child gets the
        // highlight background.
        if (_Top == 1)
        {
            button114.style.normal.background = button114.style.onHover.background;
            button118.setEnabled(true);
            button119.setEnabled(true);
            button120.setEnabled(true);
            button121.setEnabled(true);
            button122.setEnabled(true);
            button123.setEnabled(true);
            button118.style.normal.background = button118.style.onNormal.background;
            button119.style.normal.background = button119.style.onNormal.background;
            button120.style.normal.background = button120.style.onNormal.background;
            button121.style.normal.background = button121.style.onNormal.background;
            button122.style.normal.background = button122.style.onNormal.background;
            button123.style.normal.background = button123.style.onNormal.background;
            switch (_Child)
            {
                case 0:
                    button118.style.normal.background = button118.style.onHover.background;
                    break;
                case 1:
                    button119.style.normal.background = button119.style.onHover.background;
                    break;
                case 2:
                    button120.style.normal.background = button120.style.onHover.background;
                    break;
                case 3:
                    button121.style.normal.background = button121.style.onHover.background;
                    break;
                case 4:
                    button122.style.normal.background = button122.style.onHover.background;
                    break;
                case 5:
                    button123.style.normal.background = button123.style.onHover.background;
                    break;
            }
            image238.setEnabled(true);
            image239.setEnabled(true);
            label156.setEnabled(true);
            // The left panel always shows the launcher the car has loaded, not the rocket. This
            // call also sets which sub-tabs are clickable, from that launcher's flags.
            Show_WD_Missile_Detail_Info(0, 0, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher);
            string Str_Context, tmpStr, Str_Photo;
            string[] tmpArray;
            Str_Context = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 1) + "\n";
            tmpStr = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
            // The content string is split on '_'. With at least 3 fields, fields 0 to 2 are shown
            // after texts 10, 11 and 12. With fewer fields those lines are left out and no index
            // error occurs.
            tmpArray = tmpStr.Split('_');
            if (tmpArray.Length >= 3)
            {
                tmpStr = tmpArray[0];
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 10) + "  " + tmpStr + "\n";
                tmpStr = tmpArray[1];
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 11) + "  " + tmpStr + "\n";
                tmpStr = tmpArray[2];
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 12) + "  " + tmpStr + "\n";
            }
            Str_Context += "=================================\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 13) + "\n";
            // The closing text id depends on the sub-slot, for example _Child 2 reads text 112.
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 110 + _Child) + "\n";
            label156.label.text = Str_Context;
            // For _Top 1, _Child 2, _Seq 4 this loads "weap/weap_1_2_4" from Resources. The "as
            // Texture" cast yields null when the asset is missing or is not a texture.
            Str_Photo = "weap_" + _Top + "_" + _Child + "_" + _Seq;
            image239.image = Resources.Load("weap/" + Str_Photo) as Texture;
            return;
        }
        // Gun view: the content needs at least 6 fields. Fields 0 to 2 are flags, and each "1"
        // adds texts 2, 3 or 4 to the left label. Fields 3 to 5 are values shown on the right
        // label after texts 10 to 12.
        if (_Top == 2)
        {
            button115.style.normal.background = button115.style.onHover.background;
            string Str_Context, tmpStr, Str_Photo;
            string[] tmpArray;
            Str_Context = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 1) + "\n";
            tmpStr = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
            tmpArray = tmpStr.Split('_');
            if (tmpArray.Length >= 6)
            {
                tmpStr = tmpArray[0];
                if (tmpStr == "1")
                {
                    Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 2) + "\n";
                }
                tmpStr = tmpArray[1];
                if (tmpStr == "1")
                {
                    Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 3) + "\n";
                }
                tmpStr = tmpArray[2];
                if (tmpStr == "1")
                {
                    Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 4) + "\n";
                }
            }
            Str_Context += "=================================\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 13) + "\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 120) + "\n";
            label155.label.text = Str_Context;
            Str_Photo = "weap_" + _Top + "_" + _Child + "_" + _Seq;
            image237.image = Resources.Load("weap/" + Str_Photo) as Texture;
            Str_Context = XML_Get_ITEM_Text("label155", 1) + "\n";
            if (tmpArray.Length >= 6)
            {
                tmpStr = tmpArray[3];
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 10) + "  " + tmpStr + "\n";
                tmpStr = tmpArray[4];
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 11) + "  " + tmpStr + "\n";
                tmpStr = tmpArray[5];
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 12) + "  " + tmpStr + "\n";
            }
            label156.label.text = Str_Context;
            // The right panel uses a second picture with the "_B" suffix on the same name.
            Str_Photo = "weap_" + _Top + "_" + _Child + "_" + _Seq + "_B";
            image239.image = Resources.Load("weap/" + Str_Photo) as Texture;
            image238.setEnabled(true);
            image239.setEnabled(true);
            label156.setEnabled(true);
            return;
        }
        // Mine view: only the left panel is used, and the whole content string is shown unsplit
        // after text 12.
        if (_Top == 3)
        {
            button117.style.normal.background = button117.style.onHover.background;
            image236.setEnabled(true);
            image237.setEnabled(true);
            label155.setEnabled(true);
            image238.setEnabled(false);
            image239.setEnabled(false);
            label156.setEnabled(false);
            string Str_Context, tmpStr, Str_Photo;
            Str_Context = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 1) + "\n";
            tmpStr = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 12) + "  " + tmpStr + "\n";
            Str_Context += "=================================\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 13) + "\n";
            Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 130) + "\n";
            label155.label.text = Str_Context;
            Str_Photo = "weap_" + _Top + "_" + _Child + "_" + _Seq;
            image237.image = Resources.Load("weap/" + Str_Photo) as Texture;
            return;
        }
    }

    /// <summary>
    /// Builds the left-panel text and picture for one item and sets which rocket sub-tabs are
    /// clickable. All six start passive. Flag 0 or 1 enables button118 and button120, flag 2
    /// enables button119 and button121, and flag 3 enables button122 and button123. For example
    /// "1_0_1_0" leaves only button122 and button123 passive. Content with fewer than 4 fields
    /// leaves all six passive and adds no flag lines.
    /// </summary>
    private void Show_WD_Missile_Detail_Info(int _Top, int _Child, int _Seq)
    {
        string tmpStr, Str_Context, Str_Photo;
        string[] tmpArray;
        Str_Context = XML_Get_ITEM_Text("label155", 0) + "  " + XML_DB.Get_WeaponDetail_Model(_Top, _Child, _Seq) + "\n";
        Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 1) + "\n";
        tmpStr = XML_DB.Get_WeaponDetail_Content(_Top, _Child, _Seq);
        button118.passive = true;
        button119.passive = true;
        button120.passive = true;
        button121.passive = true;
        button122.passive = true;
        button123.passive = true;
        tmpArray = tmpStr.Split('_');
        if (tmpArray.Length >= 4)
        {
            tmpStr = tmpArray[0];
            if (tmpStr == "1")
            {
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 2) + "\n";
                button118.passive = false;
                button120.passive = false;
            }
            tmpStr = tmpArray[1];
            if (tmpStr == "1")
            {
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 3) + "\n";
                button118.passive = false;
                button120.passive = false;
            }
            tmpStr = tmpArray[2];
            if (tmpStr == "1")
            {
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 4) + "\n";
                button119.passive = false;
                button121.passive = false;
            }
            tmpStr = tmpArray[3];
            if (tmpStr == "1")
            {
                Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 5) + "\n";
                button122.passive = false;
                button123.passive = false;
            }
        }
        Str_Context += "=================================\n";
        Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 13) + "\n";
        Str_Context = Str_Context + XML_Get_ITEM_Text("label155", 100) + "\n";
        label155.label.text = Str_Context;
        Str_Photo = "weap_" + _Top + "_" + _Child + "_" + _Seq;
        image237.image = Resources.Load("weap/" + Str_Photo) as Texture;
    }

    /// <summary>
    /// Opens the weapon panel: refreshes the car detail with 7, hides containers 33 and 35, shows
    /// container 36, and applies the car's colour unless it is -1. The launcher category then
    /// opens; the last WeaponDetail_Display call, with the loaded launcher, overwrites what the (0,
    /// 0, 0) call set.
    /// </summary>
    public void button99_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Display_Update(7);
        CarDetail_Sel_Reset();
        container33.setEnabled(false);
        container35.setEnabled(false);
        container36.setEnabled(true);
        if (XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != -1)
        {
            Change_Car_Skin(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor);
        }
        WeaponDetail_Display(0, 0, 0);
        g_n_WeaponDeal_Sel_One = 0;
        g_n_WeaponDeal_Sel_Two = 0;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher);
    }

    /// <summary>
    /// Each tab handler follows one pattern: reset the car selection, store the category pair, and
    /// display the item the car has loaded in that slot.
    /// </summary>
    public void button113_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 0;
        g_n_WeaponDeal_Sel_Two = 0;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher);
    }

    /// <summary>
    /// Opens the rocket category on sub-slot 0, the same state as button118.
    /// </summary>
    public void button114_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 0;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground);
    }

    public void button115_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 2;
        g_n_WeaponDeal_Sel_Two = 0;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun);
    }

    /// <summary>
    /// Plays the click sound only and changes no state.
    /// </summary>
    public void button116_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
    }

    public void button117_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 3;
        g_n_WeaponDeal_Sel_Two = 0;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine);
    }

    public void button118_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 0;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground);
    }

    public void button119_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 1;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky);
    }

    public void button120_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 2;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground);
    }

    public void button121_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 3;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky);
    }

    public void button122_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 4;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground);
    }

    /// <summary>
    /// The (1, 5, 0) call is fully overwritten by the following call, which shows the loaded item
    /// for sub-slot 5.
    /// </summary>
    public void button123_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        WeaponDetail_Display(1, 5, 0);
        g_n_WeaponDeal_Sel_One = 1;
        g_n_WeaponDeal_Sel_Two = 5;
        WeaponDetail_Display(g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky);
    }
}
