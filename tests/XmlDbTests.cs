using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// XML_DB is static and loads once per process: these tests run in this process on one data folder.
public class XmlDbTests
{
	static XmlDbTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Directory.CreateTempSubdirectory("game").FullName);
	}

	[Fact]
	public void A_saved_value_is_there_after_the_program_restarts()
	{
		int nCoins = (int)XML_DB.g_lis_GV_I[0].nValue + 1234;
		XML_DB.g_lis_GV_I[0].nValue = nCoins;
		XML_DB.g_Rec_Name = "Pilot";
		XML_DB.GV_Save();
		string dir = Directory.CreateTempSubdirectory("game").FullName;
		File.Copy(Path.Combine(Application.persistentDataPath, "XML_DB.xml"), Path.Combine(dir, "XML_DB.xml"));
		using (ExampleProcess game = new ExampleProcess(dir))
			Assert.Contains("label55 " + nCoins.ToString("c0", CultureInfo.InvariantCulture), game.Screen);
	}

	[Fact]
	public void Data_Int_set_To_brings_back_the_progress_of_Data_Int_set_Get()
	{
		XML_DB.g_lis_GV_I[0].nValue = 500;
		XML_DB.lis_CarData[1].nLock = 1;
		XML_DB.lis_SceneData[1].nRank = 3;
		XML_DB.g_lis_GV_LG[1].lValue = 63000000000L;
		string strSaved = XML_DB.Data_Int_set_Get();
		Assert.DoesNotContain("%", strSaved);

		XML_DB.g_lis_GV_I[0].nValue = 7;
		XML_DB.lis_CarData[1].nLock = 0;
		XML_DB.lis_SceneData[1].nRank = 0;
		XML_DB.g_lis_GV_LG[1].lValue = 0;
		XML_DB.WeaponDetail_Buy_In(1, 2, 0, 1);
		XML_DB.g_b_Req_Money_Label_Update = false;
		XML_DB.Data_Int_set_To(strSaved);

		Assert.Equal(500, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal(1, XML_DB.lis_CarData[1].nLock);
		Assert.Equal(3, XML_DB.lis_SceneData[1].nRank);
		Assert.Equal(63000000000L, XML_DB.g_lis_GV_LG[1].lValue);
		Assert.False(XML_DB.WeaponDetail_Buy_Check(1, 2, 0, 1));
		Assert.True(XML_DB.g_b_Req_Money_Label_Update);
		Assert.Equal(strSaved, XML_DB.Data_Int_set_Get());
	}

	[Fact]
	public void A_weapon_purchase_is_remembered_per_car()
	{
		XML_DB.WeaponDetail_Buy_In(0, 3, 1, 2);
		Assert.True(XML_DB.WeaponDetail_Buy_Check(0, 3, 1, 2));
		Assert.False(XML_DB.WeaponDetail_Buy_Check(1, 3, 1, 2));
		Assert.False(XML_DB.WeaponDetail_Buy_Check(0, 3, 1, 1));
	}
}
