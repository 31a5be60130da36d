/*
 * Wraps the native MedioSTX.dll reader API, both the link calls (open, TCP open, close, address,
 * mode, timeout, version) and the S00X command set for the C240, C270, C320, ISO15693 and TagIt
 * chip families. Most native functions are reached two ways. A DLL_ method returns the raw int
 * status and hands the command status byte back to the caller. A plain method keeps its own status
 * byte and passes both values to Dll_Error, which throws TagSYSException on any failure. Some
 * plain methods chain several native calls, such as a forced anticollision select before C270
 * block writes, or block-by-block ISO15693 reads and writes that pack tag memory into strings or
 * into 64-byte rows of a byte[][]. The class holds no fields and the externs take no handle, so
 * the connection and settings chosen through these methods are shared by every instance.
 */
using System;
using System.Runtime.InteropServices;

namespace IxroVex.RFID.TagSYS {
	/// <summary>
	/// Supports all functions of the DLL with the exception of the simulation which can be called directly.
	/// For references to C# keywords there are methods without parameters that refer to the recent
	/// setting in the DLL. The value of the last operation is retained.
	/// </summary>
	/// <remarks>
	/// All functions and their parameters have the same name as in the DLL with some exceptions of
	/// parameters that have an attribute of OUT or IN &amp; OUT. These parameters cannot be passed
	/// by reference to respect their meaning of direction so the * was removed, names are also included.
	/// </remarks>
	[CLSCompliant(true)]
	public class S00xReader
	{
		#region Constants
		const int TRUE = 1;
		const int FALSE = 0;
		/// <summary>
		/// Width in bytes of one row in the byte[][] page buffers. Every copy loop reads row i from
		/// offset 64 * i of a flat native buffer and fills indexes 0 to 63, so each row a caller
		/// passes must hold at least 64 bytes.
		/// </summary>
		public const int S00X_ARRAY = 64;
		#endregion
		#region DLL Enums
		/// <summary>
		/// Defines the type to put in serial communication after the senders ID.
		/// </summary>
		public enum S00X_DEFINE_TYPE : int
		{
			/// <summary>
			/// Chip-type selectors for the Type byte of DefineType, whose parameter docs name this
			/// enum. The values overlap in their bits: for example, 0x07 and 0x13 share the two low
			/// bits. ORing two members therefore does not give a value that names both.
			/// </summary>
			C210_CHIP = 0x07,
			/// <summary>Command to anticollision with advanced communication technology.</summary>
			C240_CHIP = 0x08,
			/// <summary>Anticollision command with advanced communication technology.</summary>
			C220_CHIP = 0x20,
			/// <summary>Anticollision command with advanced communication technology.</summary>
			C270_CHIP = 0x40,
			/// <summary>TagIt command set version 1.0.5.</summary>
			TAGIT_CHIP = 0x80,
			/// <summary>
			/// 0xC0 is the 0x80 of TAGIT_CHIP plus the 0x40 of C270_CHIP, another case where one
			/// member contains the bits of others.
			/// </summary>
			ISO15693_CHIP = 0xC0,
			/// <summary>
			/// Every bit is set, so any bit test against another member of this enum also matches
			/// ALL_CHIPS.
			/// </summary>
			ALL_CHIPS = 0xFF,
			/// <summary>select standard commands (C210), automatic chip recognition and answer format fixed by SetEepromData</summary>
			AUTO_CHIP_SAVE = 0x10,
			/// <summary>select standard commands (C210), automatic chip recognition and answer format is a real-time read</summary>
			AUTO_CHIP_READ_SAVE = 0x11,
			/// <summary>chip support C210, then answer format is the one fixed by SetEepromData</summary>
			AUTO_CHIP = 0x12,
			/// <summary>chip support C210, then answer format is a real-time read</summary>
			AUTO_CHIP_READ = 0x13,
			/// <summary>command is sent to inhibited C240 chip</summary>
			C240_INHIBITED = 0x13,
			/// <summary>Configures the DLL for a C210 Chip but also permits communication with other Radio Frequency Identification devices</summary>
			C240_RESERVED = 0x83,
		}

		/// <summary>
		/// Each member is a single bit in the high nibble, so several can be ORed into one byte:
		/// LOCK_1_4 | LOCK_9_12 gives 0x80 | 0x20 = 0xA0. A byte built this way fits the
		/// ucLockStatus parameter of WritePageSecurityC320.
		/// </summary>
		public enum S00X_C320 : int
		{
			/// <summary>1</summary>
			LOCK_1_4 = 0x80,
			/// <summary>2</summary>
			LOCK_5_8 = 0x40,
			/// <summary>3</summary>
			LOCK_9_12 = 0x20,
			/// <summary>4</summary>
			LOCK_13_16 = 0x10,
		}

		/// <summary>
		/// Two groups share this enum. The bit flags form an IO configuration byte, with direction
		/// in the high nibble (IO1_INPUT 0x10 to IO4_INPUT 0x80) and output levels in the low
		/// nibble (IO1_SET 0x01 to IO4_SET 0x08); for example, IO1_INPUT | IO3_SET = 0x14. IO_READ,
		/// IO_WRITE and IO_WRITE_RESTORE are Action values for ChangeIO. IO_WRITE equals IO1_SET,
		/// so the two groups must not be mixed in one value.
		/// </summary>
		public enum S00X_IO_MANAGEMENT : int
		{
			/// <summary>To true if input</summary>
			IO1_INPUT = 0x10,
			/// <summary>To true if input</summary>
			IO2_INPUT = 0x20,
			/// <summary>To true if input</summary>
			IO3_INPUT = 0x40,
			/// <summary>To true if input</summary>
			IO4_INPUT = 0x80,
			/// <summary>Fixes to 1, Is only affected if corresponding IO is in output</summary>
			IO1_SET = 0x01,
			/// <summary>Fixes to 1</summary>
			IO2_SET = 0x02,
			/// <summary>Fixes to 1</summary>
			IO3_SET = 0x04,
			/// <summary>Fixes to 1</summary>
			IO4_SET = 0x08,
			/// <summary>To read IO values affected with RFControl and ChangeIO</summary>
			IO_READ = 0x00,
			/// <summary>To write IO values with cmdBoardStatus and with RFControl if not saved</summary>
			IO_WRITE = 0x01,
			/// <summary>To write IO values affected with RFControl and ChangeIO</summary>
			IO_WRITE_RESTORE = 0x02,
		}

		/// <summary>
		/// Most members come in 0/1 pairs, one pair per setting (modulation, coding, start of
		/// frame). MOD_OOK, COD_1OF4, ONESUB, SLOW, NONE and NO_ERROR are all 0. Converting a raw
		/// value back to a name gives one of the equal members, not necessarily the one intended.
		/// </summary>
		public enum S00X_ISO15693 : int
		{
			/// <summary>2 * (26.48Mhz / (2 * 32)) bits per second – 2 * 414 kbps</summary>
			MOD_OOK = 0x00,
			/// <summary>2 * (26.48Mhz / (2 * 32)) bits per second – 2 * 423 kbps</summary>
			MOD_ASK = 0x01,
			/// <summary>Uplink signal is 1 bit over 4</summary>
			COD_1OF4 = 0x00,
			/// <summary>Uplink signal is 1 bit over 256</summary>
			COD_1OF256 = 0x01,
			/// <summary>Start of Frame – 1 subcarrier period of low state + 24 subcarrier periods of high state</summary>
			ONESUB = 0x00,
			/// <summary>Start of Frame – 2 subcarrier periods of low state + 27 subcarrier periods of high state</summary>
			TWOSUB = 0x01,
			/// <summary>
			/// Another 0/1 pair with the same values as MOD_OOK and MOD_ASK; only the parameter a
			/// raw 0 or 1 belongs to says which setting it refers to.
			/// </summary>
			SLOW = 0x00,
			FAST = 0x01,
			/// <summary>
			/// These three take 0, 1 and 2 instead of a 0/1 pair. The ISO15693 string helpers below
			/// pass a literal 0x00 as their Addressing argument, the value that NONE carries.
			/// </summary>
			NONE = 0x00,
			SELECTED = 0x01,
			ADDRESSED = 0x02,
			/// <summary>No Error</summary>
			NO_ERROR = 0x00,
			/// <summary>
			/// From NO_TAG on, the values are the single bits 0x01, 0x02, 0x04 and 0x08 and can be
			/// combined. BUFFER_FULL at 0x0F equals all four ORed together, so a test such as (x
			/// &amp; NO_TAG) != 0 is also true for BUFFER_FULL.
			/// </summary>
			NO_TAG = 0x01,
			COLLISION = 0x02,
			BAD_FRAMING = 0x04,
			BAD_CRC = 0x08,
			BUFFER_FULL = 0x0F,
		}

		/// <summary>
		/// Values for the Action byte of RfControl and DLL_RfControl, as their parameter docs
		/// state; 0 and 1 are the only members.
		/// </summary>
		public enum S00X_RF_MANAGEMENT : int
		{
			/// <summary>apply command without save configuration in E2PROM</summary>
			RF_APPLY = 0x00,
			/// <summary>apply command and save configuration in E2PROM</summary>
			RF_APPLY_SAVE = 0x01,
		}

		/// <summary>
		/// One bit per chip family for the Scanmask byte of ScanRF. Bits can be ORed to scan
		/// several families: C210 | ISO15693 = 0x01 | 0x20 = 0x21. ALL = 0x3F is the OR of all six.
		/// </summary>
		public enum S00X_SCAN : int
		{
			C210 = 0x01,
			C240 = 0x02,
			C220 = 0x04,
			C270 = 0x08,
			TAGIT = 0x10,
			ISO15693 = 0x20,
			ALL = 0x3F,
		}

		/// <summary>
		/// Each interface is its own power-of-two bit from 0x01 to 0x10, so the members can be
		/// combined without overlap.
		/// </summary>
		public enum S00X_SERIAL_MANAGEMENT : int
		{
			/// <summary>RS232</summary>
			RS232 = 0x01,
			/// <summary>RS485 Half Duplex</summary>
			RS485_HD = 0x02,
			/// <summary>RS485 Full duplex</summary>
			RS485_FD = 0x04,
			/// <summary>TTL interface (full duplex)</summary>
			TTL = 0x08,
			RS422 = 0x10,
		}
		#endregion

		#region STXE Enums
		/// <summary>
		/// Port numbers, baud rates, interface types, modes and status codes all sit in one enum
		/// and share values. PORT_COM1 and PORT_RS232 are both 1, PORT_COM2, PORT_RS422 and
		/// MODE_STANDARD are all 2, and NO_ERROR equals PORT_UNDEFINED at 0. Dll_Error casts the
		/// native status to this type and matches only NO_ERROR and the negative members.
		/// </summary>
		public enum STXE : int
		{
			PORT_UNDEFINED = 0,
			PORT_COM1 = 1,
			PORT_COM2 = 2,
			PORT_COM3 = 3,
			PORT_COM4 = 4,
			PORT_COM5 = 5,
			PORT_COM6 = 6,
			PORT_COM7 = 7,
			PORT_COM8 = 8,
			PORT_COM9 = 9,
			/// <summary>
			/// The baud members are the plain rates, so (int)STXE.PORT_9600 and the literal 9600
			/// are the same argument to iBaud of Open or DLL_Open.
			/// </summary>
			PORT_4800 = 4800,
			PORT_9600 = 9600,
			PORT_19200 = 19200,
			PORT_38400 = 38400,
			/// <summary>
			/// Interface numbers restart at 1 and collide with the COM port numbers above, so a
			/// bare 3 can mean PORT_COM3 or PORT_RS485.
			/// </summary>
			PORT_RS232 = 1,
			PORT_RS422 = 2,
			PORT_RS485 = 3,
			PORT_RS485_IRE = 4,
			/// <summary>
			/// In binary each mode adds one higher bit to the previous one: 2 = 0b10, 6 = 0b110, 14
			/// = 0b1110, 30 = 0b11110, so each mode contains the bits of the ones before it.
			/// </summary>
			MODE_STANDARD = 2,
			MODE_UNADDRESSED = 6,
			MODE_UNCESURED = 14,
			MODE_FAST = 30,
			/// <summary>
			/// The native calls return 0 for success; any other status makes Dll_Error throw, and
			/// only the seven negative codes below get a specific message.
			/// </summary>
			NO_ERROR = 0,
			ERROR_UNKNOWN_MODE = -1,
			ERROR_WRONG_CRC_RECEIVED = -2,
			ERROR_NOTHING_RECEIVED = -3,
			ERROR_TIMEOUT_RECEIVED = -4,
			ERROR_INCOMPLETE_ANSWER = -5,
			ERROR_FRAME_IN_PROGRESS = -6,
			ERROR_WRONG_BLOCK_FORMAT = -7,
		}
		#endregion

		#region STXE DLL imports
		// STXE_open MSTX_Open
		[DllImport("MedioSTX.dll")]
		static extern int MSTX_Open(int iPort, int iBaud, int iMode);
		// STXE_TCPopen MSTX_TCPOpen
		[DllImport("MedioSTX.dll")]
		static extern bool MSTX_TCPOpen([MarshalAs(UnmanagedType.LPStr)] string Target, int Port);
		// STXE_close MSTX_Close
		[DllImport("MedioSTX.dll")]
		static extern int MSTX_Close();
		// STXE_setAddress MSTX_SetAddress
		[DllImport("MedioSTX.dll")]
		static extern void MSTX_SetAddress(int iAddress);
		// STXE_setMode MSTX_SetMode
		[DllImport("MedioSTX.dll")]
		static extern void MSTX_SetMode(int iMode);
		// STXE_setTimeout MSTX_SetTimeout
		[DllImport("MedioSTX.dll")]
		static extern void MSTX_SetTimeout(int iTimeout);
		// STXE_getDllRevision MSTX_GetVersion
		[DllImport("MedioSTX.dll")]
		static extern short MSTX_GetVersion();
		#endregion

		#region S00X DLL imports
		// S00X_DefineType cmdDefineType
		[DllImport("MedioSTX.dll")]
		static extern int S00X_DefineType(byte Type, ref byte Chip, ref byte More, ref byte IDLen, ref byte ID, ref byte Cmdstatus);

		// S00X_BoardStatus cmdBoardStatus
		[DllImport("MedioSTX.dll")]
		static extern int S00X_BoardStatus(ref byte Chip, ref bool Isrfon, ref bool Islowpower, ref bool Isreceiveron, ref bool Isdetectactive, ref bool Detectvalue, ref byte Cmdstatus);

		// S00X_ChangeIO cmdChangeIO
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ChangeIO(byte Action, ref byte Config, ref bool Detectstate, ref bool Detectvalue, ref byte Restoremask, ref byte Restoreconfig, ref byte Cmdstatus);

		// S00X_Sleep CmdSleep
		[DllImport("MedioSTX.dll")]
		static extern int S00X_Sleep(ref byte Cmdstatus);

		// S00X_RfOn CmdRfOn
		[DllImport("MedioSTX.dll")]
		static extern int S00X_RfOn(ref byte byCmdStatus);

		// S00X_RfOff CmdRfOff
		[DllImport("MedioSTX.dll")]
		static extern int S00X_RfOff(ref byte byCmdStatus);

		// S00X_RfControl CmdRfControl
		[DllImport("MedioSTX.dll")]
		static extern int S00X_RfControl(byte Action, bool Reciever, bool Rf, bool Lowpower, ref byte Cmdstatus);

		// S00X_VersionQuery CmdVersionQuery
		[DllImport("MedioSTX.dll")]
		static extern int S00X_VersionQuery(ref byte byFM, ref byte byFm, ref byte byPM, ref byte byPm, ref byte Cmdstatus);

		// S00X_ScanRF CmdScanRF
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ScanRF(byte Scanmask, int Scantime, bool Changeconfig, bool Getid, ref byte Chip, ref byte IDLen, ref byte ID, ref byte Cmdstatus);

		// S00X_SetReaderAddress CmdSetReaderAddress
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SetReaderAddress(byte Address, ref byte Cmdstatus);

		// S00X_GetReaderAddress CmdGetReaderAddress
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GetReaderAddress(ref byte Address, ref byte Cmdstatus);

		// S00X_SetReaderMode CmdSetReaderMode
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SetReaderMode(byte Mode, ref byte Cmdstatus);

		// S00X_Reset CmdResetReader
		[DllImport("MedioSTX.dll")]
		static extern int S00X_Reset(ref byte byCmdStatus);
		#endregion

		#region C240 DLL imports
		// S00X_ReadPageC240 cmdReadPageC240
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ReadPageC240(
			bool Readc240, 
			byte Blocknb, byte Firstpage, byte Nbpages, 
			ref byte Pages, ref byte Cmdstatus);

		// S00X_CheckPwdC240 CmdCheckPwdC240
		[DllImport("MedioSTX.dll")]
		static extern int S00X_CheckPwdC240(int PwdNb, ref byte Pwd, bool Verify, ref byte Cmdstatus);

		// S00X_WritePageC240 CmdWritePageC240
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WritePageC240(byte BlockNb, byte PageNb, ref byte Page, ref bool Verify, ref byte Cmdstatus);

		// S00X_ReadDefaultMessageC240 CmdReadDefaultMessageC240
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ReadDefaultMessageC240(byte FirstPage, byte NbPage, ref byte Pages, ref byte Cmdstatus);
		#endregion

		#region C270 DLL imports
		// S00X_AnticollisionSelectC270 CmdAnticollisionSelectC270
		[DllImport("MedioSTX.dll")]
		static extern int S00X_AnticollisionSelectC270(byte Familycode, byte Appcode, bool Forceslot, byte Nbslots, ref short Usedslots, ref bool Allselected, ref byte Cmdstatus);

		// S00X_RefreshSelectionC270 CmdRefreshSelectionC270
		[DllImport("MedioSTX.dll")]
		static extern int S00X_RefreshSelectionC270(bool Release, bool Hold, bool UseMask, bool UseQuietMask, int Mask, ref int EnteredMask, ref int QuietMask, ref int OneChipMask, ref int AntiCollisionMask, ref byte Cmdstatus);

		// S00X_ReadBlockC270 CmdReadBlockC270
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ReadBlockC270(int FirstBlock, int NbBlocks, int FamilyCode, int AppCode, bool SelectedRead, int SlotNb, ref byte Blocks, ref byte Cmdstatus);

		// S00X_WriteBlockC270 CmdWriteBlockC270
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteBlockC270(int BlockNb, int Mask, ref byte Data, ref int WritenMask, ref byte Cmdstatus);

		// S00X_ResetQuietC270 CmdResetQuietC270
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ResetQuietC270(ref int Enteredmask, ref int Quietmask, ref int Onechipmask, ref int Collisionmask, ref byte Cmdstatus);

		// S00X_HaltC270 CmdHaltC270
		[DllImport("MedioSTX.dll")]
		static extern int S00X_HaltC270(int Slotmask, int Haltedmask, ref byte Cmdstatus);
		#endregion
		#region C320 DLL imports
		// S00X_ReadNSNTC320 CmdReadNSNTC320
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ReadNSNTC320(bool boResetAndWakeUp, ref bool boEAS, ref short shData, ref byte Cmdstatus);

		// S00X_WriteEASC320 CmdWriteEASC320
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteEASC320(bool boEAS, ref byte Cmdstatus);

		// S00X_WritePageC320 CmdWritePageC320
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WritePageC320(byte byPage, ref short shData, ref byte Cmdstatus);

		// S00X_WriteMultiPageC320 CmdWriteMultiPageC320
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteMultiPageC320(byte byFirstPage, byte byNbPages, ref short shData, ref byte Cmdstatus);

		// S00X_WritePageSecurityC320 CmdWritePageSecurityC320
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WritePageSecurityC320(byte ucLockStatus, ref byte Cmdstatus);
		#endregion
		#region ISO15693 DLL imports
		// S00X_SetUplinkISO15693 CmdSetUplinkISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SetUplinkISO15693(bool Requestmod, bool Eofmod, bool Datacoding, ref byte Cmdstatus);

		// S00X_GetUplinkISO15693 CmdGetUplinkISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GetUplinkISO15693(ref int Requestmod, ref int Eofmod, ref int Datacoding, ref byte Cmdstatus);

		// S00X_SetDownlinkISO15693 CmdSetDownlinkISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SetDownlinkISO15693(bool Modulation, bool Rate, ref byte Cmdstatus);

		// S00X_GetDownlinkISO15693 CmdGetDownlinkISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GetDownlinkISO15693(ref int Modulation, ref int Rate, ref byte Cmdstatus);

		// S00X_SetMemoryMapISO15693 CmdSetMemoryMapISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SetMemoryMapISO15693(int Nbblocks, int Blocksize, ref byte Cmdstatus);

		// S00X_GetMemoryMapISO15693 CmdGetMemoryMapISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GetMemoryMapISO15693(ref int Nbblocks, ref int Blocksize, ref byte Cmdstatus);

		// S00X_SetTimingISO15693 CmdSetTimingISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SetTimingISO15693(byte Request, byte Repetition, ref byte Cmdstatus);

		// S00X_GetTimingISO15693 CmdGetTimingISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GetTimingISO15693(ref byte Request, ref byte Repetition, ref byte Cmdstatus);

		// S00X_GenericCommandISO15693 CmdGenericCommandISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GenericCommandISO15693(bool Writecommand, bool Useconfig, bool Requestmod, bool Eofmod, bool Datacod, byte Framelen, ref byte Frame, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks, ref byte Cmdstatus);

		// S00X_StayQuietISO15693 CmdStayQuietISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_StayQuietISO15693(ref byte UID, ref byte Cmdstatus);

		// S00X_InventoryISO15693 CmdInventoryISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_InventoryISO15693(int Slots1, int Afif, byte Afi, byte Masklen, ref byte Mask, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks, ref byte Cmdstatus);
		
		// S00X_SystemInfoISO15693 CmdSystemInfoISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SystemInfoISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_ReadBlockISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ReadBlockISO15693(byte Blocknb, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_WriteBlockISO15693 CmdWriteBlockISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteBlockISO15693(byte Blocknb, byte Blocklen, ref byte Block, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_LockBlockISO15693 CmdLockBlockISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_LockBlockISO15693(byte Blocknb, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);
		
		// S00X_BlockStatusISO15693 CmdBlockStatusISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_BlockStatusISO15693(byte Blocknb, byte Nbblocks, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_SelectISO15693 CmdSelectISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SelectISO15693(ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);
		
		// S00X_RTReadyISO15693 CmdRTReadyISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_RTReadyISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_WriteAfiISO15693 CmdWriteAfiISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteAfiISO15693(byte Afi, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_LockAfiISO15693 CmdLockAfiISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_LockAfiISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_WriteDsfidISO15693 CmdWriteDsfidISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteDsfidISO15693(byte Dsfid, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);

		// S00X_LockDsfidISO15693 CmdLockDsfidISO15693
		[DllImport("MedioSTX.dll")]
		static extern int S00X_LockDsfidISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus);
		#endregion

		#region TagIt DLL imports
		// S00X_SIDPollTagIt CmdSIDPollTagIt
		[DllImport("MedioSTX.dll")]
		static extern int S00X_SIDPollTagIt(byte Nbnibbles, ref byte Mask, ref short Collision, ref byte Chips, ref byte Cmdstatus);

		// S00X_ReadBlockTagIt CmdReadBlockTagIt
		[DllImport("MedioSTX.dll")]
		static extern int S00X_ReadBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents, ref byte Cmdstatus);

		// S00X_WriteBlockTagIt CmdWriteBlockTagIt
		[DllImport("MedioSTX.dll")]
		static extern int S00X_WriteBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents, ref byte Cmdstatus);

		// S00X_GetVersionTagIt CmdGetVersionTagIt
		[DllImport("MedioSTX.dll")]
		static extern int S00X_GetVersionTagIt(bool Useaddess, ref byte Address, ref byte Mcode, ref byte Vcode, ref byte Blocksize, ref byte Nbblocks, ref byte Cmdstatus);
		#endregion

		#region Constructors
		/// <summary>
		/// Nothing to set up: the class has no fields and every call goes to a static extern with
		/// no handle, so all instances drive the same native connection and settings.
		/// </summary>
		public S00xReader()
		{
		}
		#endregion

		#region Error handling (DLL_Error)
		/// <exception cref="TagSYSException">The DLL error when status != STXE_no_error or CmdStatus has Bit7 set.</exception>
		public static void Dll_Error(int status, byte CmdStatus)
		{
			// Stays empty when the status is nonzero but not one of the seven negative codes
			// listed below, so the exception then carries an empty message next to the raw status
			// and command status.
			string Error = "";
			// A failure is either a nonzero native status or bit 7 (0x80) set in the command
			// status. Status 0 with CmdStatus 0x08 returns normally, while status 0 with 0x88
			// throws "RF is turned off". Returning without an exception is the only success signal
			// the plain wrappers give.
			if (status != (int)S00xReader.STXE.NO_ERROR || (CmdStatus & 0x80) != 0) {
				// Only a zero status reaches the command status table. With a negative status the
				// message comes from the status alone, and CmdStatus is only carried along in the
				// exception.
				switch ((STXE)status) {
					case STXE.NO_ERROR:
						// Matches the whole byte exactly, so a status with bit 7 set that is not
						// listed, such as 0x81, falls through to "Unknown error".
						switch (CmdStatus) {
							case 0x80:
								Error = "Unknown tag";
								break;
							case 0x82:
								Error = "Invalid number of pages and/or number of blocks";
								break;
							case 0x86:
								Error = "Incorrect chip configuration for this command";
								break;
							case 0x88:
								Error = "RF is turned off";
								break;
							case 0x8A:
								Error = "Standalone Mode Command Setting Error";
								break;
							case 0x8B:
								Error = "Standalone Mode IO setting error";
								break;
							case 0x8D:
								Error = "RF is in Low Power";
								break;
							case 0x8E:
								Error = "Command not allowed in a network configuration";
								break;
							case 0x8F:
								Error = "No chip to scan";
								break;
							// The listed codes fall in the ranges 0x80 to 0x8F, 0xA0 to 0xAF, 0xC4
							// to 0xCE, 0xD0 to 0xD3 and 0xE0. All have bit 7 set, so with a zero
							// status they are reached only through the bit test above.
							case 0xA0:
								Error = "Unknown command";
								break;
							case 0xA4:
								Error = "Incorrect number of data";
								break;
							case 0xAF:
								Error = "EEPROM Failure";
								break;
							case 0xC4:
								Error = "No chip found in the field";
								break;
							case 0xC5:
								Error = "Can not read the chip";
								break;
							case 0xC7:
								Error = "Incorrect password";
								break;
							case 0xC8:
								Error = "Write Error";
								break;
							case 0xC9:
								Error = "Impossible to write data in Block 7 Page 3 (C240)";
								break;
							case 0xCA:
								Error = "Locked access or temporary inhibition chip (C240)";
								break;
							case 0xCB:
								Error = "Error in Temporary Inhibition wake up (C204)";
								break;
							case 0xCC:
								Error = "Collision";
								break;
							case 0xCD:
								Error = "Impossible read after write";
								break;
							case 0xCE:
								Error = "Incorrect location number (C270)";
								break;
							case 0xD0:
								Error = "Tag-it command unavailable";
								break;
							case 0xD1:
								Error = "Tag-it block cannot be accessed";
								break;
							case 0xD2:
								Error = "Tag-it block iss write-protected";
								break;
							case 0xD3:
								Error = "Failure during Tag-it block lock";
								break;
							case 0xE0:
								Error = "Too many C220 chips in the field to write";
								break;
							default:
								Error = "Unknown error";
								break;
						}
						break;
					// Each negative status maps to one fixed message; the CmdStatus byte plays no
					// part in choosing it.
					case STXE.ERROR_UNKNOWN_MODE:
            			Error = "Unknown mode";
						break;
					case STXE.ERROR_WRONG_CRC_RECEIVED:
            			Error = "Wrong CRC recieved";
						break;
					case STXE.ERROR_NOTHING_RECEIVED:
            			Error = "Nothing recieved";
						break;
					case STXE.ERROR_TIMEOUT_RECEIVED:
            			Error = "Timeout recieved";
						break;
					case STXE.ERROR_INCOMPLETE_ANSWER:
            			Error = "Incomplete answer";
						break;
					case STXE.ERROR_FRAME_IN_PROGRESS:
            			Error = "Frame in progress";
						break;
					case STXE.ERROR_WRONG_BLOCK_FORMAT:
            			Error = "Wrong block format";
						break;
				}
				// Thrown for every failure, with status and CmdStatus beside the text, so callers
				// can tell apart failures that share a message such as "Unknown error".
				throw new TagSYSException(status, CmdStatus, Error);
			}
		} // Dll_Error
		#endregion

		#region STXE functions
		#region DLL_Open(int iPort, int iBaud, int iMode)
		/// <param name="iPort"></param>
		/// <param name="iBaud"></param>
		/// <param name="iMode"></param>
		/// <returns></returns>
		public int DLL_Open(int iPort, int iBaud, int iMode)
		{
			// Returns the native result unchanged and runs no check; Open below makes the same
			// call with a fixed mode and turns the result into a bool.
			return MSTX_Open(iPort, iBaud, iMode);
		} // DLL_Open
		#endregion
		#region Open(int iPort, int iBaud)
		public bool Open(int iPort, int iBaud)
		{
			// The mode argument is fixed at 1 here. Any nonzero result is reported as true and 0
			// as false, the reverse of the command functions, where 0 is NO_ERROR.
			if (MSTX_Open(iPort, iBaud, 1) != 0)
				return true;
			return false;
 		} // Open
		#endregion
		#region DLL_TCPOpen(string Target, int Port)
		/// <param name="Target"></param>
		/// <param name="Port"></param>
		/// <returns></returns>
		public bool DLL_TCPOpen(string Target, int Port)
		{
			// The target string is marshalled as an ANSI LPStr, so characters outside the system
			// ANSI code page are replaced before the DLL sees them.
			return MSTX_TCPOpen(Target, Port);
		} // DLL_TCPOpen
		#endregion
		#region TCPOpen(string Target, int Port)
		/// <param name="Target"></param>
		/// <param name="Port"></param>
		/// <returns></returns>
		public bool TCPOpen(string Target, int Port)
		{
			// Identical to DLL_TCPOpen; the native bool is returned as it comes, without
			// Dll_Error.
			return MSTX_TCPOpen(Target, Port);
		} // TCPOpen
		#endregion
		#region DLL_Close()
		/// <returns></returns>
		public int DLL_Close()
		{
			// Returns the raw close result; Close below reports the same call as a bool.
			return MSTX_Close();
		} // DLL_Close
		#endregion
		#region Close()
		public bool Close()
		{
			// Same convention as Open: a nonzero native result becomes true and 0 becomes false.
			if (MSTX_Close() != 0)
				return true;
			return false;
		} // Close
		#endregion
		#region DLL_SetAddress(int iAddress)
		/// <param name="iAddress"></param>
		public void DLL_SetAddress(int iAddress)
		{
			// MSTX_SetAddress returns nothing, so there is neither a status nor a command status
			// for Dll_Error to check.
			MSTX_SetAddress(iAddress);
		} // DLL_SetAddress
		#endregion
		#region SetAddress(int iAddress)
		public void SetAddress(int iAddress)
		{
			// Same call as DLL_SetAddress. Later methods never pass an address, so whatever the
			// DLL keeps from this call is what they use.
			MSTX_SetAddress(iAddress);
		} // SetAddress
		#endregion
		#region DLL_SetMode(int iMode)
		/// <param name="iMode"></param>
		public void DLL_SetMode(int iMode)
		{
			// A void native call; the int mode reaches the DLL unchanged, for example one of the
			// STXE MODE_ members.
			MSTX_SetMode(iMode);
		} // DLL_SetMode
		#endregion
		#region SetMode(int iMode)
		public void SetMode(int iMode)
		{
			// Identical to DLL_SetMode. No failure can be reported here, since the extern returns
			// nothing.
			MSTX_SetMode(iMode);
		} // SetMode
		#endregion
		#region DLL_SetTimeout(int iTimeout)
		/// <param name="iTimeout"></param>
		public void DLL_SetTimeout(int iTimeout)
		{
			// iTimeout is passed through without conversion, in whatever unit MSTX_SetTimeout
			// expects.
			MSTX_SetTimeout(iTimeout);
		} // DLL_SetTimeout
		#endregion
		#region SetTimeout(int iTimeout)
		public void SetTimeout(int iTimeout)
		{
			// Identical to DLL_SetTimeout, with no result to check.
			MSTX_SetTimeout(iTimeout);
		} // SetTimeout
		#endregion
		#region DLL_GetVersion()
		/// <returns></returns>
		public short DLL_GetVersion()
		{
			// Version of the DLL as a short, straight from MSTX_GetVersion; no status is involved.
			return MSTX_GetVersion();
		} // DLL_GetVersion
		#endregion
		#region GetVersion()
		public short GetVersion()
		{
			// Same call as DLL_GetVersion.
			return MSTX_GetVersion();
		} // GetVersion
		#endregion
		#endregion STXE

		#region S00X functions
		#region DLL_DefineType(byte Type, ref byte Chip, ref byte More, ref byte IDLen, ref byte ID, ref byte Cmdstatus)
		/// <param name="Type">S00X_DEFINE_TYPE.enum</param>
		/// <param name="Chip">S00X_DEFINE_TYPE.enum</param>
		/// <param name="More"></param>
		/// <param name="IDLen"></param>
		/// <param name="ID"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_DefineType(byte Type, ref byte Chip, ref byte More, ref byte IDLen, ref byte ID, ref byte Cmdstatus)
		{
			// Arguments go through in the same order. ID is a ref to a single byte, so a caller
			// with an ID buffer passes ref buffer[0], and the buffer must be large enough for what
			// the DLL writes.
			return S00X_DefineType(Type, ref Chip, ref More, ref IDLen, ref ID, ref Cmdstatus);
		} // DLL_DefineType
		#endregion
		#region DefineType(ref byte Chip)
		/// <param name="Type">S00X_DEFINE_TYPE.enum</param>
		/// <param name="Chip">S00X_DEFINE_TYPE.enum</param>
		/// <param name="More"></param>
		/// <param name="IDLen"></param>
		/// <param name="ID"></param>
		public void DefineType(byte Type, ref byte Chip, ref byte More, ref byte IDLen, ref byte ID)
		{
			// Starts at 0 so that, if the native call leaves it untouched, bit 7 is clear and only
			// the returned status decides whether Dll_Error throws.
			byte Cmdstatus = 0;

			// Goes through DLL_DefineType rather than the extern, unlike the other wrappers; the
			// native call and its result are the same.
			int Result = DLL_DefineType(Type, ref Chip, ref More, ref IDLen, ref ID, ref Cmdstatus);
			// Throws on failure. Chip, More, IDLen and ID were already written by the call, so a
			// caller that catches the exception still sees whatever the DLL put there.
			Dll_Error(Result, Cmdstatus);
		} // DefineType
		#endregion
		#region DLL_BoardStatus(ref byte Chip, ref bool Isrfon, ref bool Islowpower, ref bool Isreceiveron, ref bool Isdetectactive, ref bool Detectvalue, ref byte Cmdstatus)
		/// <param name="Chip">S00X_DEFINE_TYPE.enum</param>
		/// <param name="Isrfon"></param>
		/// <param name="Islowpower"></param>
		/// <param name="Isreceiveron"></param>
		/// <param name="Isdetectactive"></param>
		/// <param name="Detectvalue"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_BoardStatus(ref byte Chip, ref bool Isrfon, ref bool Islowpower, ref bool Isreceiveron, ref bool Isdetectactive, ref bool Detectvalue, ref byte Cmdstatus)
		{
			// The five ref bool outputs are marshalled by default as 4-byte Win32 BOOLs and copied
			// back after the call; Chip and Cmdstatus are single bytes.
			return S00X_BoardStatus(ref Chip, ref Isrfon, ref Islowpower, ref Isreceiveron, ref Isdetectactive, ref Detectvalue, ref Cmdstatus);
		} // DLL_BoardStatus
		#endregion
		#region BoardStatus(ref byte Chip, ref bool Isrfon, ref bool Islowpower, ref bool Isreceiveron, ref bool Isdetectactive, ref bool Detectvalue)
		/// <param name="Chip">S00X_DEFINE_TYPE.enum</param>
		/// <param name="Isrfon"></param>
		/// <param name="Islowpower"></param>
		/// <param name="Isreceiveron"></param>
		/// <param name="Isdetectactive"></param>
		/// <param name="Detectvalue"></param>
		public void BoardStatus(ref byte Chip, ref bool Isrfon, ref bool Islowpower, ref bool Isreceiveron, ref bool Isdetectactive, ref bool Detectvalue)
		{
			byte Cmdstatus = 0;
			// Calls the extern directly with a local status byte. The caller's flags are copied
			// back before Dll_Error runs, whether or not it then throws.
			int Result = S00X_BoardStatus(ref Chip, ref Isrfon, ref Islowpower, ref Isreceiveron, ref Isdetectactive, ref Detectvalue, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // BoardStatus
		#endregion
		#region DLL_ChangeIO(byte Action, ref byte Config, ref bool Detectstate, ref bool Detectvalue, ref byte Restoremask, ref byte Restoreconfig, ref byte Cmdstatus)
		/// <param name="Action">S00X_IO_MANAGEMENT.enum</param>
		/// <param name="Config">S00X_IO_MANAGEMENT.enum</param>
		/// <param name="Detectstate"></param>
		/// <param name="Detectvalue"></param>
		/// <param name="Restoremask"></param>
		/// <param name="Restoreconfig"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ChangeIO(byte Action, ref byte Config, ref bool Detectstate, ref bool Detectvalue, ref byte Restoremask, ref byte Restoreconfig, ref byte Cmdstatus)
		{
			// Action picks the IO operation from S00X_IO_MANAGEMENT. Config, Restoremask and
			// Restoreconfig are ref bytes, so the DLL can both read and overwrite the caller's
			// variables.
			return S00X_ChangeIO(Action, ref Config, ref Detectstate, ref Detectvalue, ref Restoremask, ref Restoreconfig, ref Cmdstatus);
		} // DLL_ChangeIO
		#endregion
		#region ChangeIO(byte Action, ref byte Config, ref bool Detectstate, ref bool Detectvalue, ref byte Restoremask, ref byte Restoreconfig)
		/// <param name="Action">S00X_IO_MANAGEMENT.enum</param>
		/// <param name="Config">S00X_IO_MANAGEMENT.enum</param>
		/// <param name="Detectstate"></param>
		/// <param name="Detectvalue"></param>
		/// <param name="Restoremask"></param>
		/// <param name="Restoreconfig"></param>
		public void ChangeIO(byte Action, ref byte Config, ref bool Detectstate, ref bool Detectvalue, ref byte Restoremask, ref byte Restoreconfig)
		{
			byte Cmdstatus = 0;
			// Direct extern call. Detectstate and Detectvalue come back through the same BOOL
			// marshalling as BoardStatus.
			int Result = S00X_ChangeIO(Action, ref Config, ref Detectstate, ref Detectvalue, ref Restoremask, ref Restoreconfig, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // ChangeIO
		#endregion
		#region DLL_Sleep(ref byte Cmdstatus)
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_Sleep(ref byte Cmdstatus)
		{
			// Raw status only; the caller must test Cmdstatus bit 7 itself, or pass both values to
			// Dll_Error.
			return S00X_Sleep(ref Cmdstatus);
		} // DLL_Sleep
		#endregion
		#region Sleep()
		public void Sleep()
		{
			byte Cmdstatus = 0;
			// The status pair is the only output, so Dll_Error's verdict is the whole result of
			// the call.
			int Result = S00X_Sleep(ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // Sleep
		#endregion
		#region DLL_RfOn(ref byte Cmdstatus)
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_RfOn(ref byte Cmdstatus)
		{
			// Raw RF-on call; SetRf below wraps both this and RfOff.
			return S00X_RfOn(ref Cmdstatus);
		} // DLL_RfOn
		#endregion
		#region DLL_RfOff(ref byte Cmdstatus)
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_RfOff(ref byte Cmdstatus)
		{
			// Raw RF-off call, left unchecked like every DLL_ method.
			return S00X_RfOff(ref Cmdstatus);
		} // DLL_RfOff
		#endregion
		#region SetRf(bool boActive)
		/// <param name="boActive"></param>
		public void SetRf(bool boActive)
		{
			int Result;
			byte Cmdstatus = 0;
			// One method covers both native switches: true sends RfOn, false sends RfOff. Both
			// write the same local status byte.
			if (boActive) 
				Result = S00X_RfOn(ref Cmdstatus);
			else
				Result = S00X_RfOff(ref Cmdstatus);
			// Checked after either branch, so a failing RfOff throws just as a failing RfOn does.
			Dll_Error(Result, Cmdstatus);
		} // SetRf
		#endregion
		#region DLL_RfControl(byte Action, bool Reciever, bool Rf, bool Lowpower, ref byte Cmdstatus)
		/// <param name="Action">S00X_RF_MANAGEMENT.enum</param>
		/// <param name="Reciever"></param>
		/// <param name="Rf"></param>
		/// <param name="Lowpower"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_RfControl(byte Action, bool Reciever, bool Rf, bool Lowpower, ref byte Cmdstatus)
		{
			// The Action byte comes first, then three flags in the order receiver, RF, low power.
			// Swapping two bool arguments still compiles, so the order must match the extern.
			return S00X_RfControl(Action, Reciever, Rf, Lowpower, ref Cmdstatus);
		} // DLL_RfControl
		#endregion
		#region RfControl(byte Action, bool Reciever, bool Rf, bool Lowpower)
		/// <param name="Action">S00X_RF_MANAGEMENT.enum</param>
		/// <param name="Reciever"></param>
		/// <param name="Rf"></param>
		/// <param name="Lowpower"></param>
		public void RfControl(byte Action, bool Reciever, bool Rf, bool Lowpower)
		{
			// Fresh status byte per call; the flags are passed by value and nothing comes back but
			// the status pair.
			byte Cmdstatus = 0;
			int Result = S00X_RfControl(Action, Reciever, Rf, Lowpower, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // RfControl
		#endregion
		#region DLL_VersionQuery(ref byte byFM, ref byte byFm, ref byte byPM, ref byte byPm, ref byte Cmdstatus)
		/// <param name="byFM"></param>
		/// <param name="byFm"></param>
		/// <param name="byPM"></param>
		/// <param name="byPm"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_VersionQuery(ref byte byFM, ref byte byFm, ref byte byPM, ref byte byPm, ref byte Cmdstatus)
		{
			// Four version bytes come back through ref. Their names differ only in letter case
			// (byFM and byFm, byPM and byPm), so keep them apart when passing them positionally.
			return S00X_VersionQuery(ref byFM, ref byFm, ref byPM, ref byPm, ref Cmdstatus);
		} // DLL_VersionQuery
		#endregion
		#region VersionQuery(ref byte byFM, ref byte byFm, ref byte byPM, ref byte byPm)
		/// <param name="byFM"></param>
		/// <param name="byFm"></param>
		/// <param name="byPM"></param>
		/// <param name="byPm"></param>
		public void VersionQuery(ref byte byFM, ref byte byFm, ref byte byPM, ref byte byPm)
		{
			byte Cmdstatus = 0;
			// All four bytes are written before Dll_Error runs, so they hold the DLL's values even
			// when it throws.
			int Result = S00X_VersionQuery(ref byFM, ref byFm, ref byPM, ref byPm, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // VersionQuery
		#endregion
		#region DLL_ScanRF(byte Scanmask, int Scantime, bool Changeconfig, bool Getid, ref byte Chip, ref byte IDLen, ref byte ID, ref byte Cmdstatus)
		/// <param name="Scanmask"></param>
		/// <param name="Scantime"></param>
		/// <param name="Changeconfig"></param>
		/// <param name="Getid"></param>
		/// <param name="Chip"></param>
		/// <param name="IDLen"></param>
		/// <param name="ID"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ScanRF(byte Scanmask, int Scantime, bool Changeconfig, bool Getid, ref byte Chip, ref byte IDLen, ref byte ID, ref byte Cmdstatus)
		{
			// Scanmask takes S00X_SCAN bits, for example 0x21 for C210 and ISO15693. Scantime is
			// an int passed unchanged. Chip, IDLen and ID are ref, with ID being the first byte of
			// the caller's buffer.
			return S00X_ScanRF(Scanmask, Scantime, Changeconfig, Getid, ref Chip, ref IDLen, ref ID, ref Cmdstatus);
		} // DLL_ScanRF
		#endregion
		#region ScanRF(byte Scanmask, int Scantime, bool Changeconfig, bool Getid, ref byte Chip, ref byte IDLen, ref byte ID)
		/// <param name="Scanmask">S00X_SCAN.enum</param>
		/// <param name="Scantime"></param>
		/// <param name="Changeconfig"></param>
		/// <param name="Getid"></param>
		/// <param name="Chip"></param>
		/// <param name="IDLen"></param>
		/// <param name="ID"></param>
		public void ScanRF(byte Scanmask, int Scantime, bool Changeconfig, bool Getid, ref byte Chip, ref byte IDLen, ref byte ID)
		{

			byte Cmdstatus = 0;
			// Direct extern call; Changeconfig and Getid are by-value bools marshalled as BOOLs.
			int Result = S00X_ScanRF(Scanmask, Scantime, Changeconfig, Getid, ref Chip, ref IDLen, ref ID, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // ScanRF
		#endregion
		#region DLL_SetReaderAddress(byte Address, ref byte Cmdstatus)
		/// <param name="Address"></param>
		/// <returns></returns>
		public int DLL_SetReaderAddress(byte Address, ref byte Cmdstatus)
		{
			// Sends an address through the S00X command set and returns a status pair, unlike
			// DLL_SetAddress, which has no status at all.
			return S00X_SetReaderAddress(Address, ref Cmdstatus);
		} // DLL_SetReaderAddress
		#endregion
		#region SetReaderAddress(byte Address)
		/// <param name="Address"></param>
		public void SetReaderAddress(byte Address)
		{
			byte Cmdstatus = 0;
			// Only the status pair comes back; the address itself is not read back here.
			int Result = S00X_SetReaderAddress(Address, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SetReaderAddress
		#endregion
		#region DLL_GetReaderAddress(ref byte Address, ref byte Cmdstatus)
		/// <param name="Address"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GetReaderAddress(ref byte Address, ref byte Cmdstatus)
		{
			// The address arrives through ref, already written if the caller then checks the
			// status.
			return S00X_GetReaderAddress(ref Address, ref Cmdstatus);
		} // DLL_GetReaderAddress
		#endregion
		#region GetReaderAddress(ref byte Address)
		/// <param name="Address"></param>
		public void GetReaderAddress(ref byte Address)
		{
			byte Cmdstatus = 0;
			// The address is copied into the caller's variable before Dll_Error decides whether to
			// throw.
			int Result = S00X_GetReaderAddress(ref Address, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GetReaderAddress
		#endregion
		#region DLL_SetReaderMode(byte Mode, ref byte Cmdstatus)
		/// <param name="Mode"></param>
		/// <returns></returns>
		public int DLL_SetReaderMode(byte Mode, ref byte Cmdstatus)
		{
			// Mode here is a byte sent as a reader command with a status reply, separate from the
			// int mode of DLL_SetMode.
			return S00X_SetReaderMode(Mode, ref Cmdstatus);
		} // DLL_SetReaderMode
		#endregion
		#region SetReaderMode(byte Mode)
		/// <param name="Mode"></param>
		public void SetReaderMode(byte Mode)
		{
			byte Cmdstatus = 0;
			// A failed mode change surfaces as TagSYSException; a successful one returns nothing.
			int Result = S00X_SetReaderMode(Mode, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SetReaderMode
		#endregion
		#region DLL_Reset(ref byte Cmdstatus)
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_Reset(ref byte Cmdstatus)
		{
			// Raw reset call; Cmdstatus is left for the caller to inspect.
			return S00X_Reset(ref Cmdstatus);
		} // DLL_Reset
		#endregion
		#region Reset()
		public void Reset()
		{
			byte Cmdstatus = 0;
			// Reset has no data outputs, so the status pair is all that Dll_Error checks.
			int Result = S00X_Reset(ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // Reset
		#endregion
		#endregion S00X

		#region C240 functions
		#region DLL_ReadPageC240(bool Readc240, byte Blocknb, byte Firstpage, byte Nbpages, ref byte Pages)
		/// <param name="Readc240"></param>
		/// <param name="Blocknb"></param>
		/// <param name="Firstpage"></param>
		/// <param name="Nbpages"></param>
		/// <param name="Pages"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ReadPageC240(bool Readc240, byte Blocknb, byte Firstpage, byte Nbpages, ref byte[] Pages, ref byte Cmdstatus)
		{
			// Passing ref Pages[0] hands the DLL a pointer to the first byte of the pinned array,
			// so it can fill the bytes after it. An empty array throws IndexOutOfRangeException
			// before the call.
			return S00X_ReadPageC240(Readc240, Blocknb, Firstpage, Nbpages, ref Pages[0], ref Cmdstatus);
		} // DLL_ReadPageC240
		#endregion
		#region ReadPageC240(ref byte[][] Pages)
		/// <param name="Pages"></param>
		public void ReadPageC240(ref byte[][] Pages)
		{
			byte Cmdstatus = 0;
			// Flat buffer of 64 bytes per row of Pages: a 4-row Pages gives 256 bytes. An empty
			// Pages makes Temp empty, and Temp[0] below then throws IndexOutOfRangeException.
			byte[] Temp = new byte[Pages.Length * S00X_ARRAY];
			// Always asks for block 0, first page 0 and one page, with Readc240 false; only the
			// size of Temp depends on the caller.
			int Result = S00X_ReadPageC240(false, 0, 0, 1, ref Temp[0], ref Cmdstatus);
			// Checked before any copying, so on failure Pages keeps its previous contents.
			Dll_Error(Result, Cmdstatus);

			// Unpacks every row regardless of how much the DLL wrote: row i takes Temp[64 * i] to
			// Temp[64 * i + 63], so row 2 takes bytes 128 to 191. Bytes the DLL did not write stay
			// 0 from the allocation.
			for (int i = 0; i <= Pages.Length - 1; i++) {
				for (int j = 0; j <= S00X_ARRAY - 1; j++) {
					// Each row needs at least 64 elements, or this throws IndexOutOfRangeException
					// partway through with the earlier rows already filled.
					Pages[i][j] = Temp[S00X_ARRAY * i + j];
				}
			}
		} // ReadPageC240
		#endregion
		#region ReadPageC240(bool Readc240, ref byte[][] Pages)
		/// <param name="Pages"></param>
		public void ReadPageC240(bool Readc240, ref byte[][] Pages)
		{
			byte Cmdstatus = 0;
			byte[] Temp = new byte[Pages.Length * S00X_ARRAY];
			// Same fixed request for block 0, page 0, one page as the overload above; only
			// Readc240 comes from the caller.
			int Result = S00X_ReadPageC240(Readc240, 0, 0, 1, ref Temp[0], ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);

			// Same 64-bytes-per-row unpacking as the other overload, covering all Pages.Length
			// rows.
			for (int i = 0; i <= Pages.Length - 1; i++) {
				for (int j = 0; j <= S00X_ARRAY - 1; j++) {
					Pages[i][j] = Temp[S00X_ARRAY * i + j];
				}
			}
		} // ReadPageC240
		#endregion
		#region DLL_CheckPwdC240(int PwdNb, ref byte Pwd, bool Verify, ref byte Cmdstatus)
		/// <param name="PwdNb"></param>
		/// <param name="Pwd"></param>
		/// <param name="Verify"></param>
		/// <returns></returns>
		public int DLL_CheckPwdC240(int PwdNb, ref byte Pwd, bool Verify, ref byte Cmdstatus)
		{
			// PwdNb is an int while most numbers in this class are bytes. Pwd is a ref to one
			// byte, so a password held in an array goes in as ref array[0].
			return S00X_CheckPwdC240(PwdNb, ref Pwd, Verify, ref Cmdstatus);
		} // DLL_CheckPwdC240
		#endregion
		#region CheckPwdC240(int PwdNb, ref byte Pwd, bool Verify)
		/// <param name="PwdNb"></param>
		/// <param name="Pwd"></param>
		/// <param name="Verify"></param>
		public void CheckPwdC240(int PwdNb, ref byte Pwd, bool Verify)
		{
			byte Cmdstatus = 0;
			// The password bytes and Verify go to the DLL; only the status pair comes back to
			// check.
			int Result = S00X_CheckPwdC240(PwdNb, ref Pwd, Verify, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // CheckPwdC240
		#endregion
		#region DLL_WritePageC240(byte BlockNb, byte PageNb, ref byte Page, ref bool Verify, ref byte Cmdstatus)
		/// <param name="BlockNb"></param>
		/// <param name="PageNb"></param>
		/// <param name="Page"></param>
		/// <param name="Verify"></param>
		/// <returns></returns>
		public int DLL_WritePageC240(byte BlockNb, byte PageNb, ref byte Page, ref bool Verify, ref byte Cmdstatus)
		{
			// Verify is a ref bool, so the DLL can change the caller's flag; Page is the first
			// byte of the page data.
			return S00X_WritePageC240(BlockNb, PageNb, ref Page, ref Verify, ref Cmdstatus);
		} // DLL_WritePageC240
		#endregion
		#region WritePageC240(byte BlockNb, byte PageNb, ref byte Page, ref bool Verify)
		/// <param name="BlockNb"></param>
		/// <param name="PageNb"></param>
		/// <param name="Page"></param>
		/// <param name="Verify"></param>
		public void WritePageC240(byte BlockNb, byte PageNb, ref byte Page, ref bool Verify)
		{
			byte Cmdstatus = 0;
			// Verify is copied back before Dll_Error runs, so its value is current even when the
			// write throws.
			int Result = S00X_WritePageC240(BlockNb, PageNb, ref Page, ref Verify, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WritePageC240
		#endregion
		#region DLL_ReadDefaultMessageC240(byte FirstPage, byte NbPage, ref byte Pages, ref byte Cmdstatus)
		/// <param name="FirstPage"></param>
		/// <param name="NbPage"></param>
		/// <param name="Pages"></param>
		/// <returns></returns>
		public int DLL_ReadDefaultMessageC240(byte FirstPage, byte NbPage, ref byte Pages, ref byte Cmdstatus)
		{
			// Pages must point at a buffer large enough for NbPage pages from FirstPage; nothing
			// here checks that size.
			return S00X_ReadDefaultMessageC240(FirstPage, NbPage, ref Pages, ref Cmdstatus);
		} // DLL_ReadDefaultMessageC240
		#endregion
		#region ReadDefaultMessageC240(byte FirstPage, byte NbPage, ref byte Pages)
		/// <param name="FirstPage"></param>
		/// <param name="NbPage"></param>
		/// <param name="Pages"></param>
		public void ReadDefaultMessageC240(byte FirstPage, byte NbPage, ref byte Pages)
		{
			byte Cmdstatus = 0;
			// No size check here either; the caller's buffer behind Pages receives whatever the
			// DLL writes.
			int Result = S00X_ReadDefaultMessageC240(FirstPage, NbPage, ref Pages, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // ReadDefaultMessageC240
		#endregion 

		#endregion C240

		#region C270 functions
		#region DLL_AnticollisionSelectC270(byte Familycode, byte Appcode, bool Forceslot, byte Nbslots, ref short Usedslots, ref bool Allselected, ref byte Cmdstatus)
		/// <param name="Familycode"></param>
		/// <param name="Appcode"></param>
		/// <param name="Forceslot"></param>
		/// <param name="Nbslots"></param>
		/// <param name="Usedslots"></param>
		/// <param name="Allselected"></param>
		/// <returns></returns>
		public int DLL_AnticollisionSelectC270(byte Familycode, byte Appcode, bool Forceslot, byte Nbslots, ref short Usedslots, ref bool Allselected, ref byte Cmdstatus)
		{
			// Usedslots and Allselected are the outputs the C270 helpers below rely on:
			// ReadBlockC270 and both WriteBlockC270 overloads throw when Usedslots comes back 0.
			return S00X_AnticollisionSelectC270(Familycode, Appcode, Forceslot, Nbslots, ref Usedslots, ref Allselected, ref Cmdstatus);
		} // DLL_AnticollisionSelectC270
		#endregion
		#region AnticollisionSelectC270(byte Familycode, byte Appcode, bool Forceslot, byte Nbslots, ref short Usedslots, ref bool Allselected)
		/// <param name="Familycode"></param>
		/// <param name="Appcode"></param>
		/// <param name="Forceslot"></param>
		/// <param name="Nbslots"></param>
		/// <param name="Usedslots"></param>
		/// <param name="Allselected"></param>
		public void AnticollisionSelectC270(byte Familycode, byte Appcode, bool Forceslot, byte Nbslots, ref short Usedslots, ref bool Allselected)
		{
			byte Cmdstatus = 0;
			// The caller receives Usedslots and Allselected even if Dll_Error then throws.
			int Result = S00X_AnticollisionSelectC270(Familycode, Appcode, Forceslot, Nbslots, ref Usedslots, ref Allselected, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // AnticollisionSelectC270
		#endregion
		#region DLL_RefreshSelectionC270(bool Release, bool Hold, bool UseMask, bool UseQuietMask, int Mask, ref int EnteredMask, ref int QuietMask, ref int OneChipMask, ref int AntiCollisionMask, ref byte Cmdstatus)
		/// <param name="Release"></param>
		/// <param name="Hold"></param>
		/// <param name="UseMask"></param>
		/// <param name="UseQuietMask"></param>
		/// <param name="Mask"></param>
		/// <param name="EnteredMask"></param>
		/// <param name="QuietMask"></param>
		/// <param name="OneChipMask"></param>
		/// <param name="AntiCollisionMask"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_RefreshSelectionC270(bool Release, bool Hold, bool UseMask, bool UseQuietMask, int Mask, ref int EnteredMask, ref int QuietMask, ref int OneChipMask, ref int AntiCollisionMask, ref byte Cmdstatus)
		{
			// Mask is input only; the four other masks come back through ref ints.
			return S00X_RefreshSelectionC270(Release, Hold, UseMask, UseQuietMask, Mask, ref EnteredMask, ref QuietMask, ref OneChipMask, ref AntiCollisionMask, ref Cmdstatus);
		} // DLL_RefreshSelectionC270
		#endregion
		#region RefreshSelectionC270(bool Release, bool Hold, bool UseMask, bool UseQuietMask, int Mask, ref int EnteredMask, ref int QuietMask, ref int OneChipMask, ref int AntiCollisionMask)
		/// <param name="Release"></param>
		/// <param name="Hold"></param>
		/// <param name="UseMask"></param>
		/// <param name="UseQuietMask"></param>
		/// <param name="Mask"></param>
		/// <param name="EnteredMask"></param>
		/// <param name="QuietMask"></param>
		/// <param name="OneChipMask"></param>
		/// <param name="AntiCollisionMask"></param>
		public void RefreshSelectionC270(bool Release, bool Hold, bool UseMask, bool UseQuietMask, int Mask, ref int EnteredMask, ref int QuietMask, ref int OneChipMask, ref int AntiCollisionMask)
		{
			byte Cmdstatus = 0;
			// All four result masks are written before the status is checked.
			int Result = S00X_RefreshSelectionC270(Release, Hold, UseMask, UseQuietMask, Mask, ref EnteredMask, ref QuietMask, ref OneChipMask, ref AntiCollisionMask, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // RefreshSelectionC270
		#endregion
		#region DLL_ReadBlockC270(int FirstBlock, int NbBlocks, int FamilyCode, int AppCode, bool SelectedRead, int SlotNb, ref byte Blocks, ref byte Cmdstatus)
		/// <param name="FirstBlock"></param>
		/// <param name="NbBlocks"></param>
		/// <param name="FamilyCode"></param>
		/// <param name="AppCode"></param>
		/// <param name="SelectedRead">true = selected (must set the Selected flag and use single anit-collision)</param>
		/// <param name="SlotNb"></param>
		/// <param name="Blocks"></param>
		/// <returns></returns>
		public int DLL_ReadBlockC270(int FirstBlock, int NbBlocks, int FamilyCode, int AppCode, bool SelectedRead, int SlotNb, ref byte Blocks, ref byte Cmdstatus)
		{
			// With SelectedRead true, SlotNb picks one slot from an earlier anticollision select,
			// as ReadBlockC270 does after AnticollisionSelectC270.
			return S00X_ReadBlockC270(FirstBlock, NbBlocks, FamilyCode, AppCode, SelectedRead, SlotNb, ref Blocks, ref Cmdstatus);
		} // DLL_ReadBlockC270
		#endregion
		#region ReadBlockC270(int FirstBlock, int NbBlocks, int SlotNb, ref byte[][] Pages)
		/// <param name="FirstBlock"></param>
		/// <param name="NbBlocks"></param>
		/// <param name="SlotNb">SlotNb</param>
		/// <param name="Pages"></param>
		public void ReadBlockC270(int FirstBlock, int NbBlocks, int SlotNb, ref byte[][] Pages)
		{
			byte Cmdstatus = 0;
			int Result;
			// 64 bytes per row of Pages. The DLL writes into it on every read, and it is reused
			// across slots without being cleared.
			byte[] Temp = new byte[Pages.Length * S00X_ARRAY];
			bool Selected;
			// A SlotNb of 1 means one plain unselected read. Any other value, including 0, goes
			// through anticollision and per-slot selected reads.
			if (SlotNb == 1)
				Selected = false;
			else
				Selected = true;

			if (!Selected) {
				// Family and application codes are passed as 0x00 and the slot as 0.
				Result = S00X_ReadBlockC270(FirstBlock, NbBlocks, 0x00, 0x00, Selected, 0, ref Temp[0], ref Cmdstatus);
				Dll_Error(Result, Cmdstatus);
				// Copies NbBlocks rows, so Pages needs NbBlocks rows of 64 bytes and Temp, sized
				// from Pages.Length, must cover NbBlocks * 64 bytes. NbBlocks 3 copies Temp[0] to
				// Temp[191].
				for (int i = 0; i <= NbBlocks - 1; i++) {
					for (int j = 0; j <= S00X_ARRAY - 1; j++) {
						Pages[i][j] = Temp[S00X_ARRAY * i + j];
					}
				}
				// Returns early, so the anticollision path below never runs for a single slot.
				return;
			}

			short Slot = 0;
			bool Allsel = false;
			// Forces SlotNb slots and receives the used-slot count in Slot. The count is cast to a
			// byte, so values above 255 wrap.
			Result = S00X_AnticollisionSelectC270(0x00, 0x00, true, (byte)SlotNb, ref Slot, ref Allsel, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
			// A zero count ends the method with a TagSYSException carrying 0 for both codes, since
			// the DLL call itself reported success.
			if (Slot == 0x00) {
				throw (new TagSYSException(0, 0, "No slots"));
			}

			// k always equals SLOT, so the rows for slot s start at s * NbBlocks.
			int k = 0;
			// Reads every slot from 0 to SlotNb - 1, whatever count Slot reported.
			for (int SLOT = 0; SLOT < SlotNb; SLOT++) {
				Result = S00X_ReadBlockC270(FirstBlock, NbBlocks, 0x00, 0x00, true, SLOT, ref Temp[0], ref Cmdstatus);
				// Per-slot failures are skipped instead of thrown. A slot whose read returns a
				// nonzero status or sets bit 7 leaves its rows in Pages untouched, so one failing
				// slot does not abort the others.
				if ((Result == 0) && ((Cmdstatus & 0x80) == 0)) { // No error
					for (int i = 0; i <= NbBlocks - 1; i++) {
						for (int j = 0; j <= S00X_ARRAY - 1; j++) {
							// Example with NbBlocks 2 and SlotNb 4: slot 0 fills rows 0 and 1,
							// slot 1 rows 2 and 3, and slot 3 rows 6 and 7, so Pages needs SlotNb
							// * NbBlocks = 8 rows.
							Pages[i + k * NbBlocks][j] = Temp[S00X_ARRAY * i + j];
						}
					}
				}
				k = k + 1;
			}
		} // ReadBlockC270
		#endregion
		#region DLL_WriteBlockC270(int BlockNb, int Mask, ref byte Data, ref int WritenMask, ref byte Cmdstatus)
		/// <param name="BlockNb">0-11</param>
		/// <param name="Mask"></param>
		/// <param name="Data"></param>
		/// <param name="WritenMask"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteBlockC270(int BlockNb, int Mask, ref byte Data, ref int WritenMask, ref byte Cmdstatus)
		{
			// Data points at the first byte of the block contents, and WritenMask returns through
			// ref. Mask is passed by value.
			return S00X_WriteBlockC270(BlockNb, Mask, ref Data, ref WritenMask, ref Cmdstatus);
		} // DLL_WriteBlockC270
		#endregion
		#region WriteBlockC270(ref byte[] Data, int WritenMask)
		/// <param name="Data">Expects 16 bytes max, will stop writing at 16th byte</param>
		/// <param name="WritenMask"></param>
		public void WriteBlockC270(ref byte[] Data, ref int WritenMask)
		{
			byte Cmdstatus = 0;
			int Result;
			short Slot = 0;
			bool Allsel = false;
			// A forced one-slot anticollision select comes first; every write below then passes
			// 0x01 as Mask.
			Result = S00X_AnticollisionSelectC270(0x00, 0x00, true, 0x01, ref Slot, ref Allsel, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);

			// Only a zero count is tested. The exception carries 0 for both codes because the
			// select itself passed Dll_Error.
			if (Slot == 0x00) {
				throw (new TagSYSException(0, 0, "No slot or multi slots used"));
			}

			// Cleared before the writes; the value left by the select has already passed
			// Dll_Error.
			Cmdstatus = 0;
			// Four writes of four bytes each: i = 0, 4, 8 and 12 go to blocks 6, 7, 8 and 9, each
			// starting at Data[i]. Data needs at least 13 elements for Data[12] to exist, and 16
			// for each block to take four bytes from the array.
			for (int i = 0; i < 16; i += 4) {
				Result = S00X_WriteBlockC270(6 + i / 4, 0x01, ref Data[i], ref WritenMask, ref Cmdstatus);
				// Stops at the first failing block; nothing here undoes the blocks already
				// written.
				Dll_Error(Result, Cmdstatus);
			}
		} // WriteBlockC270
		#endregion
		#region WriteBlockC270(int FirstBlock, int NbBlocks, ref byte[] Data, ref int WritenMask)
		/// <param name="FirstBlock"></param>
		/// <param name="NbBlocks"></param>
		/// <param name="Data">Expects 16 bytes max, will stop writing at 16th byte</param>
		/// <param name="WritenMask"></param>
		public void WriteBlockC270(int FirstBlock, int NbBlocks, ref byte[] Data, ref int WritenMask)
		{
			byte Cmdstatus = 0;
			int Result;
			short Slot = 0;
			bool Allsel = false;
			// Same forced one-slot select as the fixed-block overload, with the same zero-count
			// check after it.
			Result = S00X_AnticollisionSelectC270(0x00, 0x00, true, 0x01, ref Slot, ref Allsel, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);

			if (Slot == 0x00) {
				throw (new TagSYSException(0, 0, "No slot or multi slots used"));
			}

			Cmdstatus = 0;
			// Block FirstBlock + k takes Data[4k] for k from 0 to NbBlocks - 1. FirstBlock 3 and
			// NbBlocks 2 write block 3 from Data[0] and block 4 from Data[4]. NbBlocks of 0 or
			// less writes nothing after the select.
			for (int i = 0; i < NbBlocks * 4; i += 4) {
				Result = S00X_WriteBlockC270(FirstBlock + i / 4, 0x01, ref Data[i], ref WritenMask, ref Cmdstatus);
				// The first failure throws; earlier blocks of the run stay as written.
				Dll_Error(Result, Cmdstatus);
			}
		} // WriteBlockC270
		#endregion
		#region DLL_ResetQuietC270(ref int Enteredmask, ref int Quietmask, ref int Onechipmask, ref int Collisionmask, ref byte Cmdstatus)
		/// <param name="Enteredmask"></param>
		/// <param name="Quietmask"></param>
		/// <param name="Onechipmask"></param>
		/// <param name="Collisionmask"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ResetQuietC270(ref int Enteredmask, ref int Quietmask, ref int Onechipmask, ref int Collisionmask, ref byte Cmdstatus)
		{
			// All four masks are outputs through ref ints; no input besides the call itself.
			return S00X_ResetQuietC270(ref Enteredmask, ref Quietmask, ref Onechipmask, ref Collisionmask, ref Cmdstatus);
		} // DLL_ResetQuietC270
		#endregion
		#region ResetQuietC270(ref int Enteredmask, ref int Quietmask, ref int Onechipmask, ref int Collisionmask)
		/// <param name="Enteredmask"></param>
		/// <param name="Quietmask"></param>
		/// <param name="Onechipmask"></param>
		/// <param name="Collisionmask"></param>
		public void ResetQuietC270(ref int Enteredmask, ref int Quietmask, ref int Onechipmask, ref int Collisionmask)
		{
			byte Cmdstatus = 0;
			// The masks are copied back before the status is checked, so they are current even
			// when Dll_Error throws.
			int Result = S00X_ResetQuietC270(ref Enteredmask, ref Quietmask, ref Onechipmask, ref Collisionmask, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // ResetQuietC270
		#endregion
		#region DLL_HaltC270(int Slotmask, int Haltedmask, ref byte Cmdstatus)
		/// <param name="Slotmask"></param>
		/// <param name="Haltedmask"></param>
		/// <returns></returns>
		public int DLL_HaltC270(int Slotmask, int Haltedmask, ref byte Cmdstatus)
		{
			// Both masks are passed by value, so Haltedmask is an input here despite its name;
			// nothing comes back but the status pair.
			return S00X_HaltC270(Slotmask, Haltedmask, ref Cmdstatus);
		} // DLL_HaltC270
		#endregion
		#region HaltC270(int Slotmask, int Haltedmask)
		/// <param name="Slotmask"></param>
		/// <param name="Haltedmask"></param>
		public void HaltC270(int Slotmask, int Haltedmask)
		{
			byte Cmdstatus = 0;
			// Halting returns no data, so Dll_Error's check is the whole outcome.
			int Result = S00X_HaltC270(Slotmask, Haltedmask, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // HaltC270
		#endregion
		#endregion C270

		#region C320 functions

		#region DLL_ReadNSNTC320(bool boResetAndWakeUp, ref bool boEAS, ref short shData, ref byte Cmdstatus)
		/// <param name="boResetAndWakeUp"></param>
		/// <param name="boEAS"></param>
		/// <param name="shData"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ReadNSNTC320(bool boResetAndWakeUp, ref bool boEAS, ref short shData, ref byte Cmdstatus)
		{
			// boEAS and shData come back through ref. shData is a ref short, so a caller with an
			// array passes ref array[0].
			return S00X_ReadNSNTC320(boResetAndWakeUp, ref boEAS, ref shData, ref Cmdstatus);
		} // DLL_ReadNSNTC320
		#endregion
		#region ReadNSNTC320(ref short[] shData)
		/// <param name="shData"></param>
		public void ReadNSNTC320(ref short[] shData)
		{
			byte Cmdstatus = 0;
			int Result;
			// The EAS flag is received but not handed back; DLL_ReadNSNTC320 gives access to it.
			bool boEAS = false;
			// Always asks for reset and wake-up (true). shData[0] gives the DLL the start of the
			// caller's array, which must be non-empty and large enough for what the reader
			// returns.
			Result = S00X_ReadNSNTC320(true, ref boEAS, ref shData[0], ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // ReadNSNTC320
		#endregion
		#region ReadNSNTC320(ref string Text)
		/// <param name="Text"></param>
		public void ReadNSNTC320(ref string Text)
		{
			// Sixteen shorts are allocated, so the resulting Text is always 16 characters long.
			short[] shData = new short[16];
			ReadNSNTC320(ref shData);
			Text = "";
			for (int i = 0; i < shData.Length; i++)
				Text += (char)shData[i];
		} // ReadNSNTC320
		#endregion
		#region DLL_WriteEASC320(bool boEAS, ref byte Cmdstatus)
		/// <param name="boEAS"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteEASC320(bool boEAS, ref byte Cmdstatus)
		{
			// A single bool in, only the status pair out.
			return S00X_WriteEASC320(boEAS, ref Cmdstatus);
		} // DLL_WriteEASC320
		#endregion
		#region WriteEASC320(bool boEAS)
		/// <param name="boEAS"></param>
		public void WriteEASC320(bool boEAS)
		{
			byte Cmdstatus = 0;
			// Sets or clears EAS according to boEAS; failure surfaces only through Dll_Error.
			int Result = S00X_WriteEASC320(boEAS, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WriteEASC320
		#endregion
		#region DLL_WritePageC320(byte byPage, ref short shData, ref byte Cmdstatus)
		/// <param name="byPage"></param>
		/// <param name="shData"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WritePageC320(byte byPage, ref short shData, ref byte Cmdstatus)
		{
			// shData is one short passed by ref, so the DLL can also write back into the caller's
			// variable.
			return S00X_WritePageC320(byPage, ref shData, ref Cmdstatus);
		} // DLL_WritePageC320
		#endregion
		#region WritePageC320(byte byPage, ref short shData)
		/// <param name="byPage"></param>
		/// <param name="shData"></param>
		public void WritePageC320(byte byPage, ref short shData)
		{
			byte Cmdstatus = 0;
			// byPage selects the page; the short behind shData goes to the DLL by reference.
			int Result = S00X_WritePageC320(byPage , ref shData, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WritePageC320
		#endregion
		#region DLL_WriteMultiPageC320(byte byFirstPage, byte byNbPages, ref short shData, ref byte Cmdstatus)
		/// <param name="byFirstPage"></param>
		/// <param name="byNbPages"></param>
		/// <param name="shData"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteMultiPageC320(byte byFirstPage, byte byNbPages, ref short shData, ref byte Cmdstatus)
		{
			// shData is the first short of the caller's data, and byNbPages tells the DLL how many
			// to take from there.
			return S00X_WriteMultiPageC320(byFirstPage, byNbPages, ref shData, ref Cmdstatus);
		} // DLL_WriteMultiPageC320
		#endregion
		#region WriteMultiPageC320(byte FirstPage, byte NbPages, string Text)
		/// <param name="FirstPage"></param>
		/// <param name="NbPages"></param>
		/// <param name="Text"></param>
		public void WriteMultiPageC320(byte FirstPage, byte NbPages, string Text)
		{
			byte Cmdstatus = 0;
			int Result;
			// One short per character. An empty Text makes the array empty, and shData[0] below
			// then throws IndexOutOfRangeException.
			short[] shData = new short[Text.Length];
			for (int i = 0; i < Text.Length; i++)
				shData[i] = Convert.ToByte(Text[i]);
			// Eight characters or fewer go in one call with the caller's NbPages. Longer text is
			// split into a first call of eight pages and a second call for the rest.
			if (Text.Length <= 8) {
				Result = S00X_WriteMultiPageC320(FirstPage, NbPages, ref shData[0], ref Cmdstatus);
			}
			else {
				Result = S00X_WriteMultiPageC320(FirstPage, 8, ref shData[0], ref Cmdstatus);
				// The first half is checked before the second call is made, so a failure there
				// writes nothing further.
				Dll_Error(Result, Cmdstatus);
				// The second call starts at page FirstPage + 8 and at shData[8]. With FirstPage 2,
				// NbPages 12 and 12 characters, it writes pages 10 to 13 from characters 8 to 11.
				// NbPages below 8 wraps in the byte cast, so 5 - 8 becomes 253.
				Result = S00X_WriteMultiPageC320((byte)(FirstPage + 8), (byte)(NbPages - 8), ref shData[8], ref Cmdstatus);
			}
			// Checks whichever call ran last: the single call, or the second half.
			Dll_Error(Result, Cmdstatus);
		} // WriteMultiPageC320
		#endregion
		#region DLL_WritePageSecurityC320(byte ucLockStatus, ref byte Cmdstatus)
		/// <param name="ucLockStatus"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WritePageSecurityC320(byte ucLockStatus, ref byte Cmdstatus)
		{
			// A lock status byte, such as S00X_C320 flags ORed together, goes in by value.
			return S00X_WritePageSecurityC320(ucLockStatus, ref Cmdstatus);
		} // DLL_WritePageSecurityC320
		#endregion
		#region WritePageSecurityC320(byte ucLockStatus)
		/// <param name="ucLockStatus"></param>
		public void WritePageSecurityC320(byte ucLockStatus)
		{
			byte Cmdstatus = 0;
			// The lock byte is sent once; a failing status throws, and nothing else is returned.
			int Result = S00X_WritePageSecurityC320(ucLockStatus, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WritePageSecurityC320
		#endregion

		#endregion C320

		#region ISO15693 functions
		#region DLL_SetUplinkISO15693(bool Requestmod, bool Eofmod, bool Datacoding, ref byte Cmdstatus)
		/// <param name="Requestmod"></param>
		/// <param name="Eofmod"></param>
		/// <param name="Datacoding"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SetUplinkISO15693(bool Requestmod, bool Eofmod, bool Datacoding, ref byte Cmdstatus)
		{
			// All three flags are bools marshalled as BOOLs. Their order (request modulation, EOF
			// modulation, data coding) must match the extern, since swapping them still compiles.
			return S00X_SetUplinkISO15693(Requestmod, Eofmod, Datacoding, ref Cmdstatus);
		} // DLL_SetUplinkISO15693
		#endregion
		#region SetUplinkISO15693(bool Requestmod, bool Eofmod, bool Datacoding)
		/// <param name="Requestmod"></param>
		/// <param name="Eofmod"></param>
		/// <param name="Datacoding"></param>
		public void SetUplinkISO15693(bool Requestmod, bool Eofmod, bool Datacoding)
		{
			byte Cmdstatus = 0;
			// Fresh status byte; only the status pair comes back.
			int Result = S00X_SetUplinkISO15693(Requestmod, Eofmod, Datacoding, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SetUplinkISO15693
		#endregion
		#region DLL_GetUplinkISO15693(ref int Requestmod, ref int Eofmod, ref int Datacoding, ref byte Cmdstatus)
		/// <param name="Requestmod"></param>
		/// <param name="Eofmod"></param>
		/// <param name="Datacoding"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GetUplinkISO15693(ref int Requestmod, ref int Eofmod, ref int Datacoding, ref byte Cmdstatus)
		{
			// The getter returns ints where the setter takes bools, so feeding a read value back
			// into SetUplinkISO15693 needs a comparison such as value != 0.
			return S00X_GetUplinkISO15693(ref Requestmod, ref Eofmod, ref Datacoding, ref Cmdstatus);
		} // DLL_GetUplinkISO15693
		#endregion
		#region GetUplinkISO15693(ref int Requestmod, ref int Eofmod, ref int Datacoding)
		/// <param name="Requestmod"></param>
		/// <param name="Eofmod"></param>
		/// <param name="Datacoding"></param>
		public void GetUplinkISO15693(ref int Requestmod, ref int Eofmod, ref int Datacoding)
		{
			byte Cmdstatus = 0;
			// The three ints are written before Dll_Error runs.
			int Result = S00X_GetUplinkISO15693(ref Requestmod, ref Eofmod, ref Datacoding, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GetUplinkISO15693
		#endregion
		#region DLL_SetDownlinkISO15693(bool Modulation, bool Rate, ref byte Cmdstatus)
		/// <param name="Modulation"></param>
		/// <param name="Rate"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SetDownlinkISO15693(bool Modulation, bool Rate, ref byte Cmdstatus)
		{
			// Modulation and Rate are by-value bools, in that order.
			return S00X_SetDownlinkISO15693(Modulation, Rate, ref Cmdstatus);
		} // DLL_SetDownlinkISO15693
		#endregion
		#region SetDownlinkISO15693(bool Modulation, bool Rate)
		/// <param name="Modulation"></param>
		/// <param name="Rate"></param>
		public void SetDownlinkISO15693(bool Modulation, bool Rate)
		{
			byte Cmdstatus = 0;
			// Failure throws; success leaves no output besides the applied setting.
			int Result = S00X_SetDownlinkISO15693(Modulation, Rate, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SetDownlinkISO15693
		#endregion
		#region DLL_GetDownlinkISO15693(ref int Modulation, ref int Rate, ref byte Cmdstatus)
		/// <param name="Modulation"></param>
		/// <param name="Rate"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GetDownlinkISO15693(ref int Modulation, ref int Rate, ref byte Cmdstatus)
		{
			// Returns ints, like the uplink getter, rather than the bools the setter takes.
			return S00X_GetDownlinkISO15693(ref Modulation, ref Rate, ref Cmdstatus);
		} // DLL_GetDownlinkISO15693
		#endregion
		#region GetDownlinkISO15693(ref int Modulation, ref int Rate)
		/// <param name="Modulation"></param>
		/// <param name="Rate"></param>
		public void GetDownlinkISO15693(ref int Modulation, ref int Rate)
		{
			byte Cmdstatus = 0;
			// Modulation and Rate come back before the status check.
			int Result = S00X_GetDownlinkISO15693(ref Modulation, ref Rate, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GetDownlinkISO15693
		#endregion
		#region DLL_SetMemoryMapISO15693(int Nbblocks, int Blocksize, ref byte Cmdstatus)
		/// <param name="Nbblocks"></param>
		/// <param name="Blocksize"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SetMemoryMapISO15693(int Nbblocks, int Blocksize, ref byte Cmdstatus)
		{
			// Nbblocks and Blocksize are ints here, while the block helpers below pass block
			// numbers as bytes.
			return S00X_SetMemoryMapISO15693(Nbblocks, Blocksize, ref Cmdstatus);
		} // DLL_SetMemoryMapISO15693
		#endregion
		#region SetMemoryMapISO15693(int Nbblocks, int Blocksize)
		/// <param name="Nbblocks"></param>
		/// <param name="Blocksize"></param>
		public void SetMemoryMapISO15693(int Nbblocks, int Blocksize)
		{
			byte Cmdstatus = 0;
			// Memory map values go in by value; only the status pair comes back.
			int Result = S00X_SetMemoryMapISO15693(Nbblocks, Blocksize, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SetMemoryMapISO15693
		#endregion
		#region DLL_GetMemoryMapISO15693(ref int Nbblocks, ref int Blocksize, ref byte Cmdstatus)
		/// <param name="Nbblocks"></param>
		/// <param name="Blocksize"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GetMemoryMapISO15693(ref int Nbblocks, ref int Blocksize, ref byte Cmdstatus)
		{
			// Both values come back through ref ints.
			return S00X_GetMemoryMapISO15693(ref Nbblocks, ref Blocksize, ref Cmdstatus);
		} // DLL_GetMemoryMapISO15693
		#endregion
		#region GetMemoryMapSO15693(ref int Nbblocks, ref int Blocksize)
		/// <param name="Nbblocks"></param>
		/// <param name="Blocksize"></param>
		public void GetMemoryMapSO15693(ref int Nbblocks, ref int Blocksize)
		{
			byte Cmdstatus = 0;
			// The caller's Nbblocks and Blocksize are overwritten before Dll_Error decides whether
			// to throw.
			int Result = S00X_GetMemoryMapISO15693(ref Nbblocks, ref Blocksize, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GetMemoryMapSO15693
		#endregion
		#region DLL_SetTimingISO15693(byte Request, byte Repetition, ref byte Cmdstatus)
		/// <param name="Request"></param>
		/// <param name="Repetition"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SetTimingISO15693(byte Request, byte Repetition, ref byte Cmdstatus)
		{
			// Request and Repetition are bytes passed by value.
			return S00X_SetTimingISO15693(Request, Repetition, ref Cmdstatus);
		} // DLL_SetTimingISO15693
		#endregion
		#region SetTimingISO15693(byte Request, byte Repetition)
		/// <param name="Request"></param>
		/// <param name="Repetition"></param>
		public void SetTimingISO15693(byte Request, byte Repetition)
		{
			byte Cmdstatus = 0;
			// Fresh status byte per call, checked by Dll_Error.
			int Result = S00X_SetTimingISO15693(Request, Repetition, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SetTimingISO15693
		#endregion
		#region DLL_GetTimingISO15693(ref byte Request, ref byte Repetition, ref byte Cmdstatus)
		/// <param name="Request"></param>
		/// <param name="Repetition"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GetTimingISO15693(ref byte Request, ref byte Repetition, ref byte Cmdstatus)
		{
			// Both timing bytes return through ref.
			return S00X_GetTimingISO15693(ref Request, ref Repetition, ref Cmdstatus);
		} // DLL_GetTimingISO15693
		#endregion
		#region GetTimingISO15693(ref byte Request, ref byte Repetition)
		/// <param name="Request"></param>
		/// <param name="Repetition"></param>
		public void GetTimingISO15693(ref byte Request, ref byte Repetition)
		{
			byte Cmdstatus = 0;
			// Timing values are copied back before the status check.
			int Result = S00X_GetTimingISO15693(ref Request, ref Repetition, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GetTimingISO15693
		#endregion
		#region DLL_GenericCommandISO15693(bool Writecommand, bool Useconfig, bool Requestmod, bool Eofmod, bool Datacod, byte Framelen, ref byte Frame, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks, ref byte Cmdstatus)
		/// <param name="Writecommand"></param>
		/// <param name="Useconfig"></param>
		/// <param name="Requestmod"></param>
		/// <param name="Eofmod"></param>
		/// <param name="Datacod"></param>
		/// <param name="Framelen"></param>
		/// <param name="Frame"></param>
		/// <param name="Nbblocks"></param>
		/// <param name="Blocklens"></param>
		/// <param name="Blocks"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GenericCommandISO15693(bool Writecommand, bool Useconfig, bool Requestmod, bool Eofmod, bool Datacod, byte Framelen, ref byte Frame, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks, ref byte Cmdstatus)
		{
			// Frame, Nbblocks, Blocklens and Blocks are each a single ref byte, so buffers go in
			// as ref array[0]. Framelen tells the DLL how many frame bytes to take from Frame.
			return S00X_GenericCommandISO15693(Writecommand, Useconfig, Requestmod, Eofmod, Datacod, Framelen, ref Frame, ref Nbblocks, ref Blocklens, ref Blocks, ref Cmdstatus);
		} // DLL_GenericCommandISO15693
		#endregion
		#region GenericCommandISO15693(bool Writecommand, bool Useconfig, bool Requestmod, bool Eofmod, bool Datacod, byte Framelen, ref byte Frame, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks)
		/// <param name="Writecommand"></param>
		/// <param name="Useconfig"></param>
		/// <param name="Requestmod"></param>
		/// <param name="Eofmod"></param>
		/// <param name="Datacod"></param>
		/// <param name="Framelen"></param>
		/// <param name="Frame"></param>
		/// <param name="Nbblocks"></param>
		/// <param name="Blocklens"></param>
		/// <param name="Blocks"></param>
		public void GenericCommandISO15693(bool Writecommand, bool Useconfig, bool Requestmod, bool Eofmod, bool Datacod, byte Framelen, ref byte Frame, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks)
		{
			byte Cmdstatus = 0;
			// The three bools after Useconfig follow the same order as SetUplinkISO15693. The
			// reply buffers are filled before the status check.
			int Result = S00X_GenericCommandISO15693(Writecommand, Useconfig, Requestmod, Eofmod, Datacod, Framelen, ref Frame, ref Nbblocks, ref Blocklens, ref Blocks, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GenericCommandISO15693
		#endregion
		#region DLL_StayQuietISO15693(ref byte UID, ref byte Cmdstatus)
		/// <param name="UID"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_StayQuietISO15693(ref byte UID, ref byte Cmdstatus)
		{
			// UID is the first byte of the caller's UID buffer; only the status pair is returned.
			return S00X_StayQuietISO15693(ref UID, ref Cmdstatus);
		} // DLL_StayQuietISO15693
		#endregion
		#region StayQuietISO15693(ref byte UID)
		/// <param name="UID"></param>
		public void StayQuietISO15693(ref byte UID)
		{
			byte Cmdstatus = 0;
			// The UID buffer is handed over by reference; failure throws.
			int Result = S00X_StayQuietISO15693(ref UID, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // StayQuietISO15693
		#endregion
		#region DLL_InventoryISO15693(int Slots1, int Afif, byte Afi, byte Masklen, ref byte Mask, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks, ref byte Cmdstatus)
		/// <param name="Slots1"></param>
		/// <param name="Afif"></param>
		/// <param name="Afi"></param>
		/// <param name="Masklen"></param>
		/// <param name="Mask"></param>
		/// <param name="Nbblocks"></param>
		/// <param name="Blocklens"></param>
		/// <param name="Blocks"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_InventoryISO15693(int Slots1, int Afif, byte Afi, byte Masklen, ref byte Mask, ref byte Nbblocks, ref byte Blocklens, ref byte Blocks, ref byte Cmdstatus)
		{
			// Slots1 and Afif are ints here, and the mask and reply buffers are single ref bytes.
			return S00X_InventoryISO15693(Slots1, Afif, Afi, Masklen, ref Mask, ref Nbblocks, ref Blocklens, ref Blocks, ref Cmdstatus);
		} // DLL_InventoryISO15693
		#endregion
		#region InventoryISO15693(bool Slots1, ref byte[][] Pages)
		/// <param name="Slots1">Slots16 = false, Slot1 = true</param>
		/// <param name="Pages"></param>
		public void InventoryISO15693(bool Slots1, ref byte[][] Pages)
		{
			byte Cmdstatus = 0;
			int Result;
			// An eight-byte all-zero mask, passed together with a Masklen of 0.
			byte[] Mask = new byte[8];
			byte Nbblocks = 0;
			// Room for 16 reply lengths and 16 * 64 = 1024 reply bytes, the most the copy below
			// reads.
			byte[] Blocklens = new byte[16];
			byte[] Blocks = new byte[1024];
			// Convert.ToInt16 turns true into 1 and false into 0, which is then widened to the int
			// Slots1 parameter. Afif, Afi and Masklen are all passed as 0.
			Result = S00X_InventoryISO15693(Convert.ToInt16(Slots1), 0, 0, 0, ref Mask[0], ref Nbblocks, ref Blocklens[0], ref Blocks[0], ref Cmdstatus);
			// The reply count in Nbblocks and the lengths in Blocklens are not used afterwards;
			// Pages gets fixed 64-byte rows.
			Dll_Error(Result, Cmdstatus);

			int NumberOfResult;
			// One row for a one-slot inventory, sixteen for sixteen slots. Pages must have that
			// many rows of at least 64 bytes, whatever number of tags answered.
			if (Slots1 == true)
				NumberOfResult = 1;
			else
				NumberOfResult = 16;
			for (int i = 0; i <= NumberOfResult - 1; i++) {
				for (int j = 0; j <= S00X_ARRAY - 1; j++) {
					// Row i takes Blocks[64 * i] to Blocks[64 * i + 63]. With 16 rows the last row
					// ends at byte 1023, the end of the buffer.
					Pages[i][j] = Blocks[S00X_ARRAY * i + j];
				}
			}
		} // InventoryISO15693
		#endregion
		#region InventoryISO15693(bool Slots1, int Afif, byte Afi, byte Masklen, ref byte[] Mask, ref byte[][] Pages)
		/// <param name="Slots1">Slots16 = false, Slot1 = true</param>
		/// <param name="Afif"></param>
		/// <param name="Afi"></param>
		/// <param name="Masklen"></param>
		/// <param name="Mask"></param>
		/// <param name="Pages"></param>
		public void InventoryISO15693(bool Slots1, int Afif, byte Afi, byte Masklen, ref byte[] Mask, ref byte[][] Pages)
		{
			byte Cmdstatus = 0;
			int Result;
			byte Nbblocks = 0;
			byte[] Blocklens = new byte[16];
			byte[] Blocks = new byte[1024];
			// Same as the short overload, except that Afif, Afi, Masklen and the caller's Mask are
			// passed through; Mask must have at least one element for Mask[0].
			Result = S00X_InventoryISO15693(Convert.ToInt16(Slots1), Afif, Afi, Masklen, ref Mask[0], ref Nbblocks, ref Blocklens[0], ref Blocks[0], ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);

			// The row count depends only on Slots1, as in the other overload.
			int NumberOfResult;
			if (Slots1 == true)
				NumberOfResult = 1;
			else
				NumberOfResult = 16;
			for (int i = 0; i <= NumberOfResult - 1; i++) {
				for (int j = 0; j <= S00X_ARRAY - 1; j++) {
					// Same 64-byte row unpacking; rows beyond the tags that answered receive
					// whatever the DLL left in Blocks, or 0.
					Pages[i][j] = Blocks[S00X_ARRAY * i + j];
				}
			}
		} // InventoryISO15693
		#endregion
		#region DLL_SystemInfoISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SystemInfoISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Addressing is a byte by value; UID, Replylen and Reply are ref.
			return S00X_SystemInfoISO15693(Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_SystemInfoISO15693
		#endregion
		#region SystemInfoISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void SystemInfoISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// Reply and Replylen come back raw. Unlike the string helpers below, nothing here
			// tests the reply flag bytes; only Dll_Error's checks apply.
			Result = S00X_SystemInfoISO15693(Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SystemInfoISO15693
		#endregion
		#region DLL_ReadBlockISO15693(byte Blocknb, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Blocknb"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ReadBlockISO15693(byte Blocknb, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// The same argument positions are used by every string read helper below.
			return S00X_ReadBlockISO15693(Blocknb, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_ReadBlockISO15693
		#endregion
		#region ReadBlockISO15693(ref string Text)
		/// <param name="Text"></param>
		public void ReadBlockISO15693(ref string Text)
		{
			byte Cmdstatus = 0;
			int Result;
			byte UID_Length = 0;
			// Reply buffer of 128 bytes; each reply is only read at offsets 0 to 5.
			byte[] UID = new byte[8 * 16];
			byte ID_Length = 0;
			// Sixteen bytes assembled from blocks 10 to 13, four bytes each.
			byte[] ID = new byte[16];

			// i = 0, 4, 8 and 12 read blocks 10, 11, 12 and 13, with Addressing 0x00.
			for (int i = 0; i < 16; i += 4) {
				// Argument positions: the byte ID_Length goes in the UID slot, UID_Length receives
				// the reply length, and the UID array receives the reply itself.
				Result = S00X_ReadBlockISO15693((byte)(10 + i / 4), 0x00, ref ID_Length, ref UID_Length, ref UID[0], ref Cmdstatus);
				Dll_Error(Result, Cmdstatus);
				// A nonzero low nibble (mask 0x0F) in reply byte 0 stops the read with "No tag
				// reply in slot", even though Dll_Error passed.
				if ((UID[0] & 0x0F) != 0x00) {
					throw (new TagSYSException(Result, Cmdstatus, "No tag reply in slot"));
				}
				else {
					// Bit 0 set in reply byte 1 throws "Tag replied with an error", and that
					// block's data is not copied.
					if ((UID[1] & 0x01) == 0x01) {
						throw (new TagSYSException(Result, Cmdstatus, "Tag replied with an error"));
					}
					else {
						for (int j = 0; j < 4; j++) {
							// Reply bytes 2 to 5 become ID[i] to ID[i + 3]; block 12 (i = 8) fills
							// ID[8] to ID[11].
							ID[j + i] = UID[j + 2];
						}
					}
				}
			}
			
			// Bytes are cast straight to chars, one per byte, so Text is always 16 characters and
			// zero bytes become char 0.
			Text = "";
			for (int i = 0; i < 16; i++)
				Text += (char)ID[i];
		} // ReadBlockISO15693
		#endregion
		#region ReadBlockISO15693(ref string Text, int BlockSize)
		/// <param name="Text"></param>
		/// <param name="BlockSize"></param>
		public void ReadBlockISO15693(ref string Text, int BlockSize)
		{
			byte Cmdstatus = 0;
			int Result;
			byte UID_Length = 0;
			byte[] UID = new byte[8 * 16];
			byte ID_Length = 0;
			byte[] ID = new byte[16];

			// Reads 16 bytes in BlockSize pieces starting at block 10: BlockSize 8 reads blocks 10
			// and 11, and BlockSize 4 reads blocks 10 to 13. BlockSize must be positive and divide
			// 16; with 5, the pass at i = 15 writes ID[15] to ID[19] and throws
			// IndexOutOfRangeException.
			for (int i = 0; i < 16; i += BlockSize) {
				Result = S00X_ReadBlockISO15693((byte)(10 + i / BlockSize), 0x00, ref ID_Length, ref UID_Length, ref UID[0], ref Cmdstatus);
				Dll_Error(Result, Cmdstatus);
				// Same reply checks as the fixed four-byte reader: low nibble of byte 0, then bit
				// 0 of byte 1.
				if ((UID[0] & 0x0F) != 0x00) {
					throw (new TagSYSException(Result, Cmdstatus, "No tag reply in slot"));
				}
				else {
					if ((UID[1] & 0x01) == 0x01) {
						throw (new TagSYSException(Result, Cmdstatus, "Tag replied with an error"));
					}
					else {
						for (int j = 0; j < BlockSize; j++) {
							// Reply bytes 2 to BlockSize + 1 land at ID[i] onward.
							ID[j + i] = UID[j + 2];
						}
					}
				}
			}
			
			// Always 16 characters, as in the four-byte overload.
			Text = "";
			for (int i = 0; i < 16; i++)
				Text += (char)ID[i];
		} // ReadBlockISO15693
		#endregion
		#region ReadBlockISO15693(int FirstBlock, int NbOfBlock, int BlockSize, int StripLeading, int StripTrailing)
		/// <summary>
		/// Reads NbOfBlock blocks of BlockSize bytes from FirstBlock and returns them as a string,
		/// with StripLeading characters dropped at the front and StripTrailing at the end. Whole
		/// blocks inside the strip counts are never read. For example, FirstBlock 0, NbOfBlock 10,
		/// BlockSize 4, StripLeading 6 and StripTrailing 3 read blocks 1 to 9 (36 characters), then
		/// cut 2 at the front and 3 at the end, leaving 31 = 40 - 6 - 3.
		/// </summary>
		public string ReadBlockISO15693(int FirstBlock, int NbOfBlock, int BlockSize, int StripLeading, int StripTrailing)
		{
			string Text = "";
			// Whole blocks covered by StripLeading are skipped by moving the start: StripLeading 6
			// with BlockSize 4 moves FirstBlock up by 1.
			FirstBlock = FirstBlock + StripLeading / BlockSize;
			NbOfBlock = NbOfBlock - StripLeading / BlockSize;
			// Whole trailing blocks come off the count. If the strips cover every block, the count
			// reaches 0 or below and no block is read; a leftover partial strip then makes
			// Substring throw ArgumentOutOfRangeException.
			NbOfBlock = NbOfBlock - StripTrailing / BlockSize;
			byte Cmdstatus = 0;
			int Result;
			byte UID_Length = 0;
			// Reply buffer of 4048 bytes, reused for every block.
			byte[] UID = new byte[4048];
			byte ID_Length = 0;
			// Assembly buffer of 8192 bytes, so NbOfBlock * BlockSize after stripping must not
			// exceed 8192.
			byte[] ID = new byte[8192];

			for (int i = FirstBlock; i < FirstBlock + NbOfBlock; i++) {
				// Goes through DLL_ReadBlockISO15693 with the same argument positions as the other
				// read helpers. The block number is cast to a byte, so block 256 reads block 0.
				Result = DLL_ReadBlockISO15693((byte)i, 0x00, ref ID_Length, ref UID_Length, ref UID[0], ref Cmdstatus);
				Dll_Error(Result, Cmdstatus);
				// The no-reply and error-flag checks apply to every block, and the first failing
				// block aborts the whole read.
				if ((UID[0] & 0x0F) != 0x00) {
					throw (new TagSYSException(Result, Cmdstatus, "No tag reply in slot"));
				}
				else {
					if ((UID[1] & 0x01) == 0x01) {
						throw (new TagSYSException(Result, Cmdstatus, "Tag replied with an error"));
					}
					else {
						for (int j = 0; j < BlockSize; j++) {
							// Block i lands at offset (i - FirstBlock) * BlockSize, so the first
							// block read after skipping goes to offset 0.
							ID[j + (i - FirstBlock) * BlockSize] = UID[j + 2];
						}
					}
				}
			}

			// Only the bytes actually read become characters, NbOfBlock * BlockSize of them.
			for (int i = 0; i < NbOfBlock * BlockSize; i++) {
				Text += (char)ID[i];
			}
			// What is left of StripLeading after whole blocks is its remainder modulo BlockSize: 6
			// with BlockSize 4 leaves 2 characters to cut.
			StripLeading = StripLeading - (StripLeading / BlockSize * BlockSize);
			if (StripLeading > 0) {
				Text = Text.Substring(StripLeading, Text.Length - StripLeading);
			}
			// Same remainder rule at the end: StripTrailing 3 with BlockSize 4 cuts the last 3
			// characters.
			StripTrailing = StripTrailing - (StripTrailing / BlockSize * BlockSize);
			if (StripTrailing > 0) {
				// Throws ArgumentOutOfRangeException if the remainder is larger than what is left
				// of Text.
				Text = Text.Substring(0, Text.Length - StripTrailing);
			}
			return (Text);
		}
		#endregion
		#region DLL_WriteBlockISO15693(byte Blocknb, byte Blocklen, ref byte Block, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Blocknb"></param>
		/// <param name="Optflag"></param>
		/// <param name="Block"></param>
		/// <param name="Blocklen"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteBlockISO15693(byte Blocknb, byte Blocklen, ref byte Block, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Block, UID and Reply are single ref bytes into caller buffers. Blocklen tells the
			// DLL how many bytes to take from Block.
			return S00X_WriteBlockISO15693(Blocknb, Blocklen, ref Block, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_WriteBlockISO15693
		#endregion
		#region WriteBlockISO15693(string Text, bool Optflag)
		/// <param name="Text"></param>
		/// <param name="Optflag"></param>
		public bool WriteBlockISO15693(string Text, bool Optflag)
		{
			byte Cmdstatus = 0;
			int Result;
			byte UID_Length = 0;
			byte[] UID = new byte[8 * 16];
			byte ID_Length = 0;
			byte[] ID = new byte[16];

			// Text longer than 16 characters is refused before anything is written; shorter text
			// is zero-padded to 16 bytes in ID.
			if (Text.Length > 16)
				throw (new TagSYSException(0, 0, "Maximum length of string is 16"));

			for (int i = 0; i < Text.Length; i++)
				ID[i] = Convert.ToByte(Text[i]);

			// Four blocks, 10 to 13, of four bytes each, written with Blocklen 0x04 and Addressing
			// 0x00.
			for (int i = 0; i < 16; i += 4) {
				byte[] Block = new byte[4];
				for (int j = 0; j < 4; j++) {
					// Each block's bytes are reversed: for "ABCD" at i = 0, Block holds D, C, B,
					// A, taken from ID[3], ID[2], ID[1] and ID[0].
					Block[j] = ID[i + (4 - 1) - j];
				}
				Result = S00X_WriteBlockISO15693((byte)(10 + i / 4), 0x04, ref Block[0], Optflag, 0x00, ref ID_Length, ref UID_Length, ref UID[0], ref Cmdstatus);
				// A failing block throws, leaving the blocks before it written and skipping the
				// read-back.
				Dll_Error(Result, Cmdstatus);
			}

			// Read back to check if written correctly
			string InTag = "";
			// Reads blocks 10 to 13 back through the four-byte reader, which copies reply bytes in
			// order without reversing them and can throw on its own reply checks.
			ReadBlockISO15693(ref InTag);

			// String.Compare without options is culture-sensitive, and InTag is always 16
			// characters long. The method returns true only when the comparison gives 0.
			if (String.Compare(Text, InTag) == 0) {
				return (true);
			}
			else {
				return (false);
			}
		}
		#endregion
		#region WriteBlockISO15693(string Text, bool Optflag, int BlockSize)
		/// <param name="Text"></param>
		/// <param name="Optflag"></param>
		/// <param name="BlockSize"></param>
		public bool WriteBlockISO15693(string Text, bool Optflag, int BlockSize)
		{
			byte Cmdstatus = 0;
			int Result;
			byte UID_Length = 0;
			byte[] UID = new byte[8 * 16];
			byte ID_Length = 0;
			byte[] ID = new byte[16];

			if (Text.Length > 16)
				throw (new TagSYSException(0, 0, "Maximum length of string is 16"));

			for (int i = 0; i < Text.Length; i++)
				ID[i] = Convert.ToByte(Text[i]);

			// Same layout in BlockSize pieces from block 10: BlockSize 8 writes blocks 10 and 11,
			// each reversed within itself, so bytes 0 to 7 go out as 7, 6, ..., 0. BlockSize must
			// divide 16, or the reversal indexes past the 16-byte ID.
			for (int i = 0; i < 16; i += BlockSize) {
				byte[] Block = new byte[BlockSize];
				for (int j = 0; j < BlockSize; j++) {
					Block[j] = ID[i + (BlockSize - 1) - j];
				}
				// Blocklen is BlockSize cast to a byte, and the block number is 10 plus the piece
				// index.
				Result = S00X_WriteBlockISO15693((byte)(10 + i / BlockSize), (byte)BlockSize, ref Block[0], Optflag, 0x00, ref ID_Length, ref UID_Length, ref UID[0], ref Cmdstatus);
				Dll_Error(Result, Cmdstatus);
			}

			// Read back to check if written correctly
			string InTag = "";
			// Read-back uses the reader with the same BlockSize, so the same blocks are fetched.
			ReadBlockISO15693(ref InTag, BlockSize);
			// Same culture-sensitive comparison as the four-byte overload; a mismatch returns
			// false rather than throwing.
			if (String.Compare(Text, InTag) == 0) {
				return (true);
			}
			else {
				return (false);
			}
		}
		#endregion
		#region WriteBlockISO15693(int FirstBlock, int BlockSize, string Text, bool Optflag)
		/// <param name="FirstBlock"></param>
		/// <param name="BlockSize"></param>
		/// <param name="Text"></param>
		/// <param name="Optflag"></param>
		public void WriteBlockISO15693(int FirstBlock, int BlockSize, string Text, bool Optflag)
		{
			byte Cmdstatus = 0;
			int Result;
			byte UID_Length = 0;
			byte[] UID = new byte[8 * 16];
			byte ID_Length = 0;
			int TextLenght = Text.Length;
			// Rounds the length up to whole blocks: 10 characters with BlockSize 4 give (10 + 3) /
			// 4 * 4 = 12 bytes, the last two left 0.
			byte[] ID = new byte[(TextLenght + BlockSize - 1) / BlockSize * BlockSize];

			for (int i = 0; i < TextLenght; i++)
				ID[i] = Convert.ToByte(Text[i]);

			// One write per started block, so the example writes blocks FirstBlock, FirstBlock + 1
			// and FirstBlock + 2. Empty Text writes nothing, and no length limit is applied.
			for (int i = 0; i < TextLenght; i += BlockSize) {
				byte[] Block = new byte[BlockSize];
				for (int j = 0; j < BlockSize; j++) {
					// Same per-block reversal as the other write helpers, so the zero padding of
					// the last block goes out first in that block: chars 8 and 9 plus two zeros
					// are sent as 0, 0, 9, 8.
					Block[j] = ID[i + (BlockSize - 1) - j];
				}
				// The block number is cast to a byte, so FirstBlock plus the block index wraps
				// past 255.
				Result = S00X_WriteBlockISO15693((byte)(FirstBlock + i / BlockSize), (byte)BlockSize, ref Block[0], Optflag, 0x00, ref ID_Length, ref UID_Length, ref UID[0], ref Cmdstatus);
				Dll_Error(Result, Cmdstatus);
				// Only the no-reply nibble of reply byte 0 is checked here; there is no error-flag
				// test, no read-back and no bool result.
				if ((UID[0] & 0x0F) != 0x00) {
					throw (new TagSYSException(Result, Cmdstatus, "No tag reply in slot"));
				}
			}
		}
		#endregion
		#region DLL_LockBlockISO15693(byte Blocknb, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Blocknb"></param>
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_LockBlockISO15693(byte Blocknb, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Raw lock call; the reply and its length come back untouched.
			return S00X_LockBlockISO15693(Blocknb, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_LockBlockISO15693
		#endregion
		#region LockBlockISO15693(byte Blocknb, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Blocknb"></param>
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void LockBlockISO15693(byte Blocknb, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// Locks block Blocknb. The caller must inspect Reply for the tag's own flags, since
			// only Dll_Error's checks run here.
			Result = S00X_LockBlockISO15693(Blocknb, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // LockBlockISO15693
		#endregion
		#region DLL_BlockStatusISO15693(byte Blocknb, byte Nbblocks, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Blocknb"></param>
		/// <param name="Nbblocks"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_BlockStatusISO15693(byte Blocknb, byte Nbblocks, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Nbblocks counts how many block statuses are requested from Blocknb on; Reply must
			// have room for them.
			return S00X_BlockStatusISO15693(Blocknb, Nbblocks, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_BlockStatusISO15693
		#endregion
		#region BlockStatusISO15693(byte Blocknb, byte Nbblocks, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Blocknb"></param>
		/// <param name="Nbblocks"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void BlockStatusISO15693(byte Blocknb, byte Nbblocks, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// Reply and Replylen come back raw; nothing here tests the reply flag bytes.
			Result = S00X_BlockStatusISO15693(Blocknb, Nbblocks, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // BlockStatusISO15693
		#endregion
		#region DLL_SelectISO15693(ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SelectISO15693(ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// UID, Replylen and Reply are all ref, with buffers passed by their first element.
			return S00X_SelectISO15693(ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_SelectISO15693
		#endregion
		#region SelectISO15693(ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void SelectISO15693(ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// Select takes no addressing byte, unlike the other ISO15693 calls.
			Result = S00X_SelectISO15693(ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SelectISO15693
		#endregion
		#region DLL_RTReadyISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_RTReadyISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Addressing is a byte by value; the reply buffers are ref.
			return S00X_RTReadyISO15693(Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_RTReadyISO15693
		#endregion
		#region RTReadyISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void RTReadyISO15693(byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// The reply is returned raw; failure is detected only through Dll_Error.
			Result = S00X_RTReadyISO15693(Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // RTReadyISO15693
		#endregion
		#region DLL_WriteAfiISO15693(byte Afi, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Afi"></param>
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteAfiISO15693(byte Afi, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Afi is the value to write and Optflag a by-value bool; the reply buffers are ref.
			return S00X_WriteAfiISO15693(Afi, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_WriteAfiISO15693
		#endregion
		#region WriteAfiISO15693(byte Afi, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Afi"></param>
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void WriteAfiISO15693(byte Afi, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// No read-back is done; success means only that Dll_Error found no failure.
			Result = S00X_WriteAfiISO15693(Afi, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WriteAfiISO15693
		#endregion
		#region DLL_LockAfiISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_LockAfiISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Same buffer layout as WriteAfiISO15693, without the value byte.
			return S00X_LockAfiISO15693(Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_LockAfiISO15693
		#endregion
		#region LockAfiISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void LockAfiISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// The lock is requested once, and its reply is left to the caller to inspect.
			Result = S00X_LockAfiISO15693(Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // LockAfiISO15693
		#endregion
		#region DLL_WriteDsfidISO15693(byte Dsfid, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Dsfid"></param>
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteDsfidISO15693(byte Dsfid, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Dsfid is the value to write; the argument order otherwise matches
			// DLL_WriteAfiISO15693.
			return S00X_WriteDsfidISO15693(Dsfid, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_WriteDsfidISO15693
		#endregion
		#region WriteDsfidISO15693(byte Dsfid, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Dsfid"></param>
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void WriteDsfidISO15693(byte Dsfid, bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// As with the AFI write, nothing checks the reply flags or reads the value back.
			Result = S00X_WriteDsfidISO15693(Dsfid, Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WriteDsfidISO15693
		#endregion
		#region DLL_LockDsfidISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_LockDsfidISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply, ref byte Cmdstatus)
		{
			// Same shape as DLL_LockAfiISO15693.
			return S00X_LockDsfidISO15693(Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
		} // DLL_LockDsfidISO15693
		#endregion
		#region LockDsfidISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		/// <param name="Optflag"></param>
		/// <param name="Addressing"></param>
		/// <param name="UID"></param>
		/// <param name="Replylen"></param>
		/// <param name="Reply"></param>
		public void LockDsfidISO15693(bool Optflag, byte Addressing, ref byte UID, ref byte Replylen, ref byte Reply)
		{
			byte Cmdstatus = 0;
			int Result;
			// Reply and Replylen come back raw; only the status pair is checked.
			Result = S00X_LockDsfidISO15693(Optflag, Addressing, ref UID, ref Replylen, ref Reply, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // LockDsfidISO15693
		#endregion
		#endregion ISO15693

		#region TAGIT functions
		#region DLL_SIDPollTagIt(byte Nbnibbles, ref byte Mask, ref short Collision, ref byte Chips, ref byte Cmdstatus)
		/// <param name="Nbnibbles"></param>
		/// <param name="Mask"></param>
		/// <param name="Collision"></param>
		/// <param name="Chips"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_SIDPollTagIt(byte Nbnibbles, ref byte Mask, ref short Collision, ref byte Chips, ref byte Cmdstatus)
		{
			// Mask, Collision and Chips are ref; Nbnibbles is the only value passed by value.
			return S00X_SIDPollTagIt(Nbnibbles, ref Mask, ref Collision, ref Chips, ref Cmdstatus);
		} // DLL_SIDPollTagIt
		#endregion
		#region SIDPollTagIt(byte Nbnibbles, ref byte Mask, ref short Collision, ref byte Chips)
		/// <param name="Nbnibbles"></param>
		/// <param name="Mask"></param>
		/// <param name="Collision"></param>
		/// <param name="Chips"></param>
		public void SIDPollTagIt(byte Nbnibbles, ref byte Mask, ref short Collision, ref byte Chips)
		{
			byte Cmdstatus = 0;
			// Collision and Chips are written before Dll_Error runs, so they hold the DLL's values
			// even on failure.
			int Result = S00X_SIDPollTagIt(Nbnibbles, ref Mask, ref Collision, ref Chips, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // SIDPollTagIt
		#endregion
		#region DLL_ReadBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents, ref byte Cmdstatus)
		/// <param name="Blocknb"></param>
		/// <param name="Useaddess"></param>
		/// <param name="Address"></param>
		/// <param name="Protection"></param>
		/// <param name="Contents"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_ReadBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents, ref byte Cmdstatus)
		{
			// Address is ref even when Useaddess is false; Protection and Contents receive the
			// block data.
			return S00X_ReadBlockTagIt(Blocknb, Useaddess, ref Address, ref Protection, ref Contents, ref Cmdstatus);
		} // DLL_ReadBlockTagIt
		#endregion
		#region ReadBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents)
		/// <param name="Blocknb"></param>
		/// <param name="Useaddess"></param>
		/// <param name="Address"></param>
		/// <param name="Protection"></param>
		/// <param name="Contents"></param>
		public void ReadBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents)
		{
			byte Cmdstatus = 0;
			// Contents and Protection are copied back before the status check.
			int Result = S00X_ReadBlockTagIt(Blocknb, Useaddess, ref Address, ref Protection, ref Contents, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // ReadBlockTagIt
		#endregion
		#region DLL_WriteBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents, ref byte Cmdstatus)
		/// <param name="Blocknb"></param>
		/// <param name="Useaddess"></param>
		/// <param name="Address"></param>
		/// <param name="Protection"></param>
		/// <param name="Contents"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_WriteBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents, ref byte Cmdstatus)
		{
			// Same argument layout as DLL_ReadBlockTagIt; Contents here carries the data to write.
			return S00X_WriteBlockTagIt(Blocknb, Useaddess, ref Address, ref Protection, ref Contents, ref Cmdstatus);
		} // DLL_WriteBlockTagIt
		#endregion
		#region WriteBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents)
		/// <param name="Blocknb"></param>
		/// <param name="Useaddess"></param>
		/// <param name="Address"></param>
		/// <param name="Protection"></param>
		/// <param name="Contents"></param>
		public void WriteBlockTagIt(byte Blocknb, bool Useaddess, ref byte Address, ref byte Protection, ref byte Contents)
		{
			byte Cmdstatus = 0;
			// A write failure, such as 0xD2 "Tag-it block iss write-protected", surfaces through
			// Dll_Error.
			int Result = S00X_WriteBlockTagIt(Blocknb, Useaddess, ref Address, ref Protection, ref Contents, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // WriteBlockTagIt
		#endregion
		#region DLL_GetVersionTagIt(bool Useaddess, ref byte Address, ref byte Mcode, ref byte Vcode, ref byte Blocksize, ref byte Nbblocks, ref byte Cmdstatus)
		/// <param name="Useaddess"></param>
		/// <param name="Address"></param>
		/// <param name="Mcode"></param>
		/// <param name="Vcode"></param>
		/// <param name="Blocksize"></param>
		/// <param name="Nbblocks"></param>
		/// <param name="Cmdstatus"></param>
		/// <returns></returns>
		public int DLL_GetVersionTagIt(bool Useaddess, ref byte Address, ref byte Mcode, ref byte Vcode, ref byte Blocksize, ref byte Nbblocks, ref byte Cmdstatus)
		{
			// Five ref bytes come back: manufacturer and version codes, block size and block
			// count, plus the address.
			return S00X_GetVersionTagIt(Useaddess, ref Address, ref Mcode, ref Vcode, ref Blocksize, ref Nbblocks, ref Cmdstatus);
		} // DLL_GetVersionTagIt
		#endregion
		#region GetVersionTagIt(bool Useaddess, ref byte Address, ref byte Mcode, ref byte Vcode, ref byte Blocksize, ref byte Nbblocks)
		/// <param name="Useaddess"></param>
		/// <param name="Address"></param>
		/// <param name="Mcode"></param>
		/// <param name="Vcode"></param>
		/// <param name="Blocksize"></param>
		/// <param name="Nbblocks"></param>
		public void GetVersionTagIt(bool Useaddess, ref byte Address, ref byte Mcode, ref byte Vcode, ref byte Blocksize, ref byte Nbblocks)
		{
			byte Cmdstatus = 0;
			// All outputs are written before the status check, like the other TagIt wrappers.
			int Result = S00X_GetVersionTagIt(Useaddess, ref Address, ref Mcode, ref Vcode, ref Blocksize, ref Nbblocks, ref Cmdstatus);
			Dll_Error(Result, Cmdstatus);
		} // GetVersionTagIt
		#endregion
		#endregion TAGIT  
	}
}
