/*
 * Lists the text commands sent to a MultiMax device. Each enum value carries a Command attribute
 * holding a line template in .NET composite-format style, and every template ends in carriage
 * return and line feed. Templates with {0} take one argument, LIMITS takes two, and the rest take
 * none. The numbers are set explicitly, 0 through 85, so members can be reordered without changing
 * their values.
 */
using System;

namespace BRALEREX.ElneRa.Components.Hardware.MultiMax
{
	/// <summary>
	/// The transport interface takes these values together with argument arrays, so the number of
	/// placeholders in a template sets how many arguments a call should pass.
	/// </summary>
	public enum MultiMaxCommand
	{
		[Command("ALARM1 {0}\r\n")]
		Alarm1 = 0,

		[Command("ALARM2 {0}\r\n")]
		Alarm2 = 1,

		/// <summary>
		/// Unlike the other templates that take no argument, ABOUT keeps a space before the line
		/// end.
		/// </summary>
		[Command("ABOUT \r\n")]
		About = 2,

		[Command("APPROXLEN {0}\r\n")]
		ApproxLen = 3,

		[Command("AUTOSET\r\n")]
		AutoSet = 4,

		[Command("BOLT {0}\r\n")]
		Bolt = 5,

		[Command("CALAUTO {0}\r\n")]
		CalAuto = 6,

		[Command("CALLEN {0}\r\n")]
		Callen = 7,

		[Command("CALMODE {0}\r\n")]
		CalMode = 8,

		[Command("CALVELO {0}\r\n")]
		CalVelo = 9,

		[Command("CALZERO {0}\r\n")]
		CalZero = 10,

		[Command("CLEAR\r\n")]
		Clear = 11,

		[Command("CORRQ\r\n")]
		Corrq = 12,

		[Command("DAMPING {0}\r\n")]
		Damping = 13,

		[Command("DATALOG {0}\r\n")]
		DataLog = 14,

		[Command("DEFAULT\r\n")]
		Default = 15,

		[Command("DELAY {0}\r\n")]
		Delay = 16,

		[Command("DELTA {0}\r\n")]
		Delta = 17,

		[Command("DETECT {0}\r\n")]
		Detect = 18,

		[Command("DEVSTATUS {0}\r\n")]
		DevStatus = 19,

		[Command("DIGITIZER {0}\r\n")]
		Digitizer = 20,

		[Command("DIRLOG\r\n")]
		DirLog = 21,

		[Command("DIRMAT\r\n")]
		DirMat = 22,

		[Command("DIRPROJ\r\n")]
		DirProj = 23,

		[Command("DIRSETUP\r\n")]
		DirSetup = 24,

		[Command("ENTRY\r\n")]
		Entry = 25,

		[Command("FILTER {0}\r\n")]
		Filter = 26,

		[Command("FPLOCK {0}\r\n")]
		FpLock = 27,

		[Command("FPUNLOCK\r\n")]
		FpUnlock = 28,

		[Command("FWUPGRADE\r\n")]
		FwUpgrade = 29,

		[Command("FREQ {0}\r\n")]
		Freq = 30,

		[Command("GAIN {0}\r\n")]
		Gain = 31,

		[Command("GAUGE\r\n")]
		Gauge = 32,

		[Command("GATE1 {0}\r\n")]
		Gate1 = 33,

		[Command("GATE2 {0}\r\n")]
		Gate2 = 34,

		[Command("GEOM {0}\r\n")]
		Geom = 35,

		[Command("GETDELTA\r\n")]
		GetDelta = 36,

		[Command("GETHEADER\r\n")]
		GetHeader = 37,

		[Command("GETREF\r\n")]
		GetRef = 38,

		[Command("HASREF\r\n")]
		HasRef = 39,

		[Command("LIVELOG\r\n")]
		LiveLog = 40,

		[Command("LDSETUP {0}\r\n")]
		LdSetup = 41,

		[Command("LOCATION {0}\r\n")]
		Location = 42,

		[Command("MATERIAL {0}\r\n")]
		Material = 43,

		[Command("MEASURE\r\n")]
		Measure = 44,

		[Command("MODELID\r\n")]
		ModelId = 45,

		[Command("MSCMOUNT\r\n")]
		MscMount = 46,

		[Command("OVERLAY\r\n")]
		Overlay = 47,

		[Command("POLARITY {0}\r\n")]
		Polarity = 48,

		[Command("PRF {0}\r\n")]
		Prf = 49,

		[Command("PROJECT {0}\r\n")]
		Project = 50,

		[Command("PVOLT {0}\r\n")]
		PVolt = 51,

		[Command("PWIDTH {0}\r\n")]
		PWidth = 52,

		[Command("QUAN {0}\r\n")]
		Quan = 53,

		[Command("QUANTITY {0}\r\n")]
		Quantity = 54,

		/// <summary>
		/// The obsolete WIDTH entries below point callers to this member instead.
		/// </summary>
		[Command("RANGE {0}\r\n")]
		Range = 55,

		[Command("RCERR\r\n")]
		RCERR = 56,

		[Command("REDRAW\r\n")]
		Redraw = 57,

		[Command("REV\r\n")]
		Rev = 58,

		[Command("RFWAVE\r\n")]
		RFWave = 59,

		[Command("RTCLOCK {0}\r\n")]
		RtcLock = 60,

		[Command("SAMPLE\r\n")]
		Sample = 61,

		[Command("SAVECFG\r\n")]
		SaveCfg = 62,

		[Command("SETDELTA {0}\r\n")]
		SetDelta = 63,

		[Command("SETREF\r\n")]
		SetRef = 64,

		[Command("SN\r\n")]
		SN = 65,

		[Command("STABILITY\r\n")]
		Stability = 66,

		[Command("STRESS {0}\r\n")]
		Stress = 67,

		[Command("SYNCTEST {0}\r\n")]
		SyncTest = 68,

		[Command("TEMP {0}\r\n")]
		Temp = 69,

		[Command("TEMPCOEF {0}\r\n")]
		TempCoef = 70,

		[Command("TEMPMODE {0}\r\n")]
		TempMode = 71,

		[Command("THRESH1 {0}\r\n")]
		Thresh1 = 72,

		[Command("THRESH2 {0}\r\n")]
		Thresh2 = 73,

		[Command("UNITS {0}\r\n")]
		Units = 74,

		[Command("USEREVENT {0}\r\n")]
		UserEvent = 75,

		[Command("VELOCITY {0}\r\n")]
		Velocity = 76,

		[Command("VIEW {0}\r\n")]
		View = 77,

		/// <summary>
		/// Marking this member obsolete makes every use raise a compiler warning that points to
		/// Range. WIDTH1 and WIDTH2 below carry the same mark.
		/// </summary>
		[Obsolete("Dont confuse this with Range. Use range instead")]
		[Command("WIDTH {0}\r\n")]
		Width = 78,

		[Obsolete("Dont confuse this with Range. Use range instead")]
		[Command("WIDTH1 {0}\r\n")]
		Width1 = 79,

		[Obsolete("Dont confuse this with Range. Use range instead")]
		[Command("WIDTH2 {0}\r\n")]
		Width2 = 80,

		[Command("INFO\r\n")]
		Info = 81,

		[Command("SNAPSHOT\r\n")]
		Snapshot = 82,

		[Command("OUTPUT {0}\r\n")]
		Output = 83,

		/// <summary>
		/// This is the only template with two placeholders, so a call must supply two arguments in
		/// order.
		/// </summary>
		[Command("LIMITS {0} {1}\r\n")]
		Limits = 84,

		[Command("HELP\r\n")]
		Help = 85
	}
}
