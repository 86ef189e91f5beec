// A plain stand-in for the game's random-map engine, which is not rebuilt here: it builds no map.
// It keeps the map size and the host's variables, rolls random numbers, and writes each call that
// the script makes, with its values, as one line of the map's log.
using System;
using System.Collections.Generic;
using System.Globalization;

public abstract class RandomMap {
	// The engine makes one map at a time: areas and object defs write to this one's log.
	internal static RandomMap Current;

	public Dictionary<string, string> Variables = new Dictionary<string, string>();
	public List<string> Log = new List<string>();
	private Random m_Random = new Random();
	private int m_Width;
	private int m_Height;

	protected RandomMap() {
		Current = this;
	}

	public abstract void Main();

	internal void Write(string what, params object[] values) {
		string[] texts = Array.ConvertAll(values, v => Convert.ToString(v, CultureInfo.InvariantCulture));
		Log.Add(what + " " + string.Join(" ", texts));
	}

	public string VariableGet(string name, string defaultValue) {
		string value;
		return Variables.TryGetValue(name, out value) ? value : defaultValue;
	}

	public void SetMapSize(int width, int height) {
		m_Width = width;
		m_Height = height;
		Write("SetMapSize", width, height);
	}

	public float AreaTilesToFraction(int tiles) {
		return tiles / (float) (m_Width * m_Height);
	}

	public float XFractionToMeters(float fraction) {
		return fraction * m_Width;
	}

	public int RandInt(int min, int max) {
		return m_Random.Next(min, max + 1);
	}

	public void SetStatusText(string text, float progress) {
		Write("SetStatusText", text, progress);
	}

	public void Info(string text) {
		Write("Info", text);
	}

	public void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence,
		float variation) {
		Write("SetMapElevationParameters", type, frequency, octaves, persistence, variation);
	}

	public void InitializeAsLandWithMix(string mix, float height, float variation) {
		Write("InitializeAsLandWithMix", mix, height, variation);
	}

	public void SetMapType(string type) {
		Write("SetMapType", type);
	}

	public void SetPlacementTeam(int team) {
		Write("SetPlacementTeam", team);
	}

	public void SetPlacementSection(float start, float end) {
		Write("SetPlacementSection", start, end);
	}

	public void PlacePlayersCircular(float xRadius, float zRadius, float angle) {
		Write("PlacePlayersCircular", xRadius, zRadius, angle);
	}

	public void CreatePlayerAreas(Class playerClass, int tiles, bool flag) {
		Write("CreatePlayerAreas", playerClass.Name, tiles, flag);
	}

	public void PlaceExternalObjects(Class targetClass, float distance) {
		Write("PlaceExternalObjects", targetClass.Name, distance);
	}

	public void GenerateNuggets(string mapSize, Class playerClass, Class questTargetClass, Class cliffClass,
		bool flag) {
		Write("GenerateNuggets", mapSize, playerClass.Name, questTargetClass.Name, cliffClass.Name, flag);
	}

	public void AddTriggerEffect(string name) {
		Write("AddTriggerEffect", name);
	}

	public void SetTriggerEffectParam(string name, string value, bool flag) {
		Write("SetTriggerEffectParam", name, value, flag);
	}

	public void SetTriggerEffectParamInt(string name, int value, bool flag) {
		Write("SetTriggerEffectParamInt", name, value, flag);
	}

	public void SetTriggerEffectParamFloat(string name, float value, bool flag) {
		Write("SetTriggerEffectParamFloat", name, value, flag);
	}

	public void SetTriggerEffectParamArmy(string name, int playerID, int armyID, bool flag) {
		Write("SetTriggerEffectParamArmy", name, playerID, armyID, flag);
	}

	public void SetTriggerEffectParamUnit(string name, int unitID, bool flag) {
		Write("SetTriggerEffectParamUnit", name, unitID, flag);
	}
}

public enum ElevationType {
	Turbulence
}

public enum ModifyProtoUnitFields {
	Hitpoints,
	MeleeDps,
	RangedDps
}

public class Class {
	public static Class All = new Class("all");

	public string Name;

	public Class(string name) {
		Name = name;
	}
}

public class Constraint {
	public void SetBufferDistance(float distance) {
	}
}

public class ClassDistanceConstraint : Constraint {
	public ClassDistanceConstraint(string name, Class avoided, float distance) {
	}
}

public class TypeDistanceConstraint : Constraint {
	public TypeDistanceConstraint(string name, string type, float distance) {
	}
}

public class CliffEdgeDistanceConstraint : Constraint {
	public CliffEdgeDistanceConstraint(string name, Area cliff, float distance) {
	}
}

// Its setters keep nothing: the stand-in shapes no land.
public class Area {
	private string m_Name;

	public Area(string name) {
		m_Name = name;
	}

	public void SetQuest(bool quest) {
	}

	public void SetSize(float min, float max) {
	}

	public void SetLocation(float x, float z) {
	}

	public void SetCoherence(float coherence) {
	}

	public void SetWarnFailure(bool warn) {
	}

	public void SetCliffType(string type) {
	}

	public void SetMix(string mix) {
	}

	public void AddToClass(Class areaClass) {
	}

	public void AddConstraint(Constraint constraint) {
	}

	public void SetCliffEdge(int count, float size, float variance, float spacing, int mapEdge) {
	}

	public void SetCliffHeight(float height, float variance, float ramp, bool flag) {
	}

	public void AddInfluenceSegment(float x1, float z1, float x2, float z2) {
	}

	public void SetObeyWorldCircleConstraint(bool obey) {
	}

	public void SetSmoothDistance(int distance) {
	}

	public void SetForestType(string type) {
	}

	public void SetForestDensity(float density) {
	}

	public void SetForestClumpiness(float clumpiness) {
	}

	public void SetForestUnderbrush(float underbrush) {
	}

	public bool Build() {
		RandomMap.Current.Write("Build", m_Name);
		return true;
	}
}

public class ObjectDef {
	private string m_Name;
	private List<string> m_Items = new List<string>();

	public ObjectDef(string name) {
		m_Name = name;
	}

	public void AddItem(string type, int count, float clusterDistance) {
		m_Items.Add(count + " " + type);
	}

	public void SetMinDistance(float distance) {
	}

	public void SetMaxDistance(float distance) {
	}

	public void AddConstraint(Constraint constraint) {
	}

	public void PlaceAtLoc(int playerID, float x, float z, int count) {
		RandomMap.Current.Write("PlaceAtLoc", m_Name, count, "of", string.Join(", ", m_Items), "for player", playerID);
	}
}

public class GenericHuntingArea {
	public Area MainArea = new Area("hunting area");
	private string m_Type;
	private int m_Count;

	public GenericHuntingArea(TerrainPickerRegionType region, string type, int count) {
		m_Type = type;
		m_Count = count;
	}

	public void Place() {
		MainArea.Build();
		RandomMap.Current.Write("PlaceHerd", m_Count, m_Type);
	}
}
