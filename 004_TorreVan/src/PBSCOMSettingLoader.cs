/*
 * Builds the ComSetting for one COM type from the ini file. Common values come first: log level,
 * base folder, the trace and error log paths from PBSCOMLogFile, and line number 1. Type "0" then
 * reads the HU section and type "1" the SPC section. Either returns null when that section's Use
 * key is not "1". Any other type string gets only the common values, with the SPC folder.
 */
using System;
using COMIF;

namespace TorreVan
{
	/// <summary>
	/// PBSからCOMIFのクラスにセット用のプロパティ情報を設定する。
	/// </summary>
	public static class PBSCOMSettingLoader
	{
		/// <summary>
		/// COMの種類を指定して、PBSインターフェースからCOMIFにセットするプロパティ情報を取得する。
		/// </summary>
		/// <param name="comType">0:ホストコンピュータ 1:SPC</param>
		public static ComSetting Load(string comType)
		{
			ComSetting comSetting = new ComSetting();

			String iniFilePath = PBSBusiness.GetIniFilePath();

			#region 共通

			//取得
			string logLevel =
				PBSIniFileIO.ReadIniData(iniFilePath,
				"ENV", "LogLevel", "0");

			//初期値:None
			LogLevel lLogLevel = LogLevel.None;

			int logLevelIntHandle;

			if (logLevel != "")
			{
				//数値の場合
				if (int.TryParse(logLevel, out logLevelIntHandle))
				{
					// A numeric value goes through Enum.Parse as a number string, which also
					// accepts numbers with no named member. A name that matches no member throws
					// ArgumentException, and an empty value keeps None.
					lLogLevel = (LogLevel)Enum.Parse(typeof(LogLevel), logLevelIntHandle.ToString());
				}
				else
				{
					lLogLevel = (LogLevel)Enum.Parse(typeof(LogLevel), logLevel);
				}
			}

			comSetting.LogLevel = (int)lLogLevel;

			//ComTraceログファイルの取得
			string driverFolder;
			if (comType == "0")
			{
				driverFolder = PBSBusiness.GetFolderPathHUCOM(DivideMark.Add);
			}
			else
			{
				driverFolder = PBSBusiness.GetFolderPathSPCCOM(DivideMark.Add);
			}

			comSetting.ComFileBaseDirectory = driverFolder;

			comSetting.ComTraceLogFileName = PBSCOMLogFile.GetComTraceLogFileName(comType);
			comSetting.ComErrorLogFileName = PBSCOMLogFile.GetComErrorLogFileName(comType);

			comSetting.LineNo = 1;

			#endregion

			#region HU独自

			if (comType == "0")
			{
				// Resolves to the plain section name HU, the same section that the literal "HU"
				// reads below.
				string section = String.Format("HU");

				string useIniHandle = PBSIniFileIO.ReadIniData(iniFilePath, section, "Use", "0");
				if ("1" != useIniHandle)
				{
					return null;
				}

				//端末バージョンを取得
				comSetting.TerminalVersion =
					PBSIniFileIO.ReadIniData(iniFilePath, "Default", "Terminalver", "32120102");

				//COMポートを取得
				string comPortStr =
					PBSIniFileIO.ReadIniData(iniFilePath,
					section, "ComPort", "1");

				// Only ComPort falls back to 1 on a non-numeric value. The other numeric keys
				// below go straight to int.Parse and throw FormatException.
				if (!PBSCommon.CheckNumeric(comPortStr))
				{
					comPortStr = "1";
				}

				comSetting.Comport = int.Parse(comPortStr);

				//TelNo

				comSetting.TelNo1 =
					PBSIniFileIO.ReadIniData(iniFilePath,
					section, "MainDialNo", "000,000,5550100");

				comSetting.TelNo2 =
					PBSIniFileIO.ReadIniData(iniFilePath,
					section, "SubDialNo", "000,000,5550101");

				//回線種別
				comSetting.HULineKind =
					int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, section, "LineKind", "0"));

				//通信速度
				comSetting.ComSpeed = int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, "HU", "ComSpeed", "2400"));

				//パリティ
				comSetting.Parity = int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, "HU", "Parity", "0"));

				//ストップビット
				comSetting.Stop = int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, "HU", "StopBit", "1"));

				//フロー制御
				comSetting.FlowControl = int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, "HU", "FlowControl", "1"));

				//初期化設定
				comSetting.InitCommand =
					PBSIniFileIO.ReadIniData(iniFilePath,
					section, "InitCommand", "");

				//DataBit
				comSetting.DataBit =
					int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, "HU", "DataBit", "8"));

				//PBX
				string pbxIni =
					PBSIniFileIO.ReadIniData(iniFilePath,
					section, "Pbx", "0");

				// Only exactly "0" disables PBX; any other text, including an empty value, enables
				// it.
				if (pbxIni == "0")
				{
					comSetting.HUPbx = false;
				}
				else
				{
					comSetting.HUPbx = true;
				}

				comSetting.HUPbxNo =
					PBSIniFileIO.ReadIniData(iniFilePath,
					section, "PbxNo", "0,");
			}
			#endregion

			#region SPC独自

			if (comType == "1")
			{
				string useIniHandle =
					PBSIniFileIO.ReadIniData(iniFilePath, "SPC", "Use", "0");

				if ("1" != useIniHandle)
				{
					return null;
				}

				comSetting.APIVersion =
					PBSIniFileIO.ReadIniData(iniFilePath, "SPC", "APIVersion", "03302");

				// NetWork is parsed with int.Parse, so a non-numeric value throws.
				comSetting.Network =
					int.Parse(PBSIniFileIO.ReadIniData(iniFilePath, "SPC", "NetWork", "0"));

				//デバイス名
				comSetting.DeviceName =
					PBSIniFileIO.ReadIniData(iniFilePath, "SPC", "DeviceName", "");

				//デバイスタイプ
				comSetting.DeviceType =
					PBSIniFileIO.ReadIniData(iniFilePath, "SPC", "DeviceType", "modem");

				//PBX
				string pbxIni =
					PBSIniFileIO.ReadIniData(iniFilePath,
					"SPC", "Pbx", "0");

				// Same rule as HU: anything but "0" turns SPC PBX on.
				if (pbxIni == "0")
				{
					comSetting.SPCPbx = false;
				}
				else
				{
					comSetting.SPCPbx = true;
				}

				comSetting.SPCPbxNo =
					PBSIniFileIO.ReadIniData(iniFilePath,
					"SPC", "PbxNo", "");
			}
			#endregion

			// Reached for "0" and "1" only when their section is enabled, and for any other type
			// string every time.
			return comSetting;
		}
	}
}
