using System;

[Serializable()]
public enum AreaType
{
	Cube = 0,
	InsideSphere = 1,
	OnSphere = 2,
	Circle = 3
}

[Serializable()]
public enum AudioClickType
{
	Click = 0,
	ClickWasLocked = 1,
	Both = 2
}

[Serializable()]
public enum CalendarType
{
	Month = 0,
	Weekday = 1,
	Hour = 2
}

[Serializable()]
public enum DesignSizes
{
	Viewport = 0,
	MacBook_13 = 1,
	HD720 = 2,
	HD1080 = 3,
	iPad_Portrait = 4,
	iPad_Landscape = 5,
	iPad3_Portrait = 6,
	iPad3_Landscape = 7
}

[Serializable()]
public enum GameRank
{
	Neuling = 0,
	Anfaenger = 1,
	Fortgeschritten = 2,
	Erfahren = 3,
	Semiprofi = 4,
	Profi = 5,
	Veteran = 6
}

[Serializable()]
public enum Language
{
	Undefined = 0,
	DE = 1,
	EN = 2
}

[Serializable()]
public enum Layout
{
	Horizontal = 0,
	Vertical = 1
}

[Serializable()]
public enum LightMood
{
	None = 0,
	Morning = 1,
	Day = 2,
	Afternoon = 3,
	Night = 4
}

[Serializable()]
public enum NavPlayerAreaType
{
	Static = 0,
	Dynamic = 1
}

[Serializable()]
public enum Pivot
{
	Heading = 0,
	Pivot = 1
}

[Serializable()]
public enum Positions
{
	TopLeft = 0,
	TopCenter = 1,
	TopRight = 2,
	MiddleLeft = 3,
	MiddleCenter = 4,
	MiddleRight = 5,
	BottomLeft = 6,
	BottomCenter = 7,
	BottomRight = 8
}

[Serializable()]
public enum Set
{
	A = 0,
	B = 1,
	C = 2,
	D = 3,
	E = 4,
	None = 5
}

[Serializable()]
public enum SpawnType
{
	Periodically = 0,
	Randomly = 1
}

[Serializable()]
public enum StopTitle
{
	Vohwinkel = 0,
	Bruch = 1,
	Hammerstein = 2,
	SonnbornerStr = 3,
	StadionZoo = 4,
	VarresbeckerStr = 5,
	Westende = 6,
	Pestalozzistr = 7,
	RobertDaumPlatz = 8,
	Ohligsmuehle = 9,
	HBF = 10,
	Kluse = 11,
	Landgericht = 12,
	VoelklingerStr = 13,
	LoherBruecke = 14,
	Adlerhof = 15,
	Altermarkt = 16,
	Wertherbruecke = 17,
	Wupperfeld = 18,
	Oberbarmen = 19
}

[Serializable()]
public enum TrainEvent
{
	Passenger_In_Distress = 0,
	Train_Swings_Too_Strongly = 1,
	Thief_On_Train = 2,
	Maintenance_On_Track = 3,
	TrackWorks_On_Track = 4,
	Accident_With_Carrier = 5,
	Riot_In_Train = 6,
	Riot_At_Platform = 7,
	Doors_Malfunctioning = 8,
	Tow_Passive = 9,
	Tow_Active = 10,
	Ran_Red_Light = 11,
	Speeding = 12,
	Lubricant_Active = 13,
	Lubricant_Passive = 14,
	Passenger_Without_Receipt = 15
}
