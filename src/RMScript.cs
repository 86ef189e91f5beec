/*
 * Builds a random map and supplies thin wrappers that add scripted trigger effects. Main reads the
 * map-size setting and uses it to scale both the map's side length and most object counts. It then
 * lays out terrain, players and four fixed quest areas, and places cliffs, forests, mines, animals
 * and trees, each kept clear of the quest targets. It ends by handing off to nugget generation.
 * Each TriggerEffect_ helper adds one named effect and then fills its parameters by name. The
 * fields hold size presets, a shared failure counter, and fixed tech and tier tables.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap {
	public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
	public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
	private Class playerGroupingClass = new Class("player Grouping");
	string m_DefaultTerrain = "Greek Coast";
	/// <summary>
	/// Only a default: Main overwrites it with the "mapSize" variable, and the text then picks the
	/// tile budget and multiplier.
	/// </summary>
	string m_MapSize = "Standard";
	string m_MapType = "grass";
	/// <summary>
	/// Tile budget for the Standard size. Main doubles its square root to get the map side, so
	/// after truncation 24000 gives 309 m, 15000 gives 244 m and 36000 gives 379 m.
	/// </summary>
	int m_PlayerTiles = 24000;
	int m_PlayerTilesS = 15000;
	int m_PlayerTilesL = 36000;
	/// <summary>
	/// Scales the forest, mine, hunting, predator, dangerous and straggler-tree counts in Main.
	/// Standard is 2, Small 1 and Large 4, so a Large map asks for four times the Small amounts.
	/// </summary>
	int m_MapSizeMultiplier = 2;
	int m_MapSizeMultiplierS = 1;
	int m_MapSizeMultiplierL = 4;
	/// <summary>
	/// Counts consecutive failed builds in the cliff and forest loops. It is reset to zero before
	/// each loop and after every successful build, and a loop stops once it reaches 5.
	/// </summary>
	int m_FailCount;
	private string m_PopupTextResourceBonus = "{61954}";
	private int m_CurrentCTTriggerIndex = 1001;
	private int m_CurrentCHTriggerIndex = 1001;
	private int m_TechStatusActive = 2;
	private int m_TechStatusObtainable = 1;
	
	/// <summary>
	/// Has eight entries. Each table below also has eight rows of three columns, so a row index
	/// valid here is valid in all four.
	/// </summary>
	private int[] m_TechData_Start = {
		74, 
		113, 
		780, 
		833, 
		1916, 
		1420, 
		1576, 
		2364 
	};
	
	private int[,] m_TechData_Age = {{0, 1, 2}, 
									{ 110, 111, 112 }, 
									{ 773, 774, 775 }, 
									{ 830, 831, 832 },
									{ 1917, 1918, 1919 }, 
									{ 1483, 1418, 1419 }, 
									{ 1573, 1574, 1575 }, 
									{ 2365, 2366, 2367 } };
									
	private int[,] m_TechData_ChampionAge = {{0, 1498, 1179}, 
											{ 110, 111, 112 }, 
											{ 1777, 1499, 1181 }, 
											{ 1757, 1500, 1180 },
											{ 1917, 1992, 1993 }, 
											{ 1483, 1501, 1505 }, 
											{ 1744, 1646, 1648 }, 
											{ 2365, 2467, 2468 } };
									
	/// <summary>
	/// Same eight-by-three shape as the two tables above, but most cells hold -1 instead of a
	/// positive value.
	/// </summary>
	private int[,] m_TechData_DummyAge = {{-1, -1, -1}, 
										 { 442, 443, 444 }, 
										 { -1, -1, -1 }, 
										 { -1, -1, -1 },
										 { -1, -1, -1 }, 
										 { 1484, -1, -1 }, 
										 { -1, -1, -1 }, 
										 { -1, -1, -1 } };
									
	private readonly string _gtPlayerTier = "GT_PlayerTier";
	/// <summary>
	/// Levels start at 20 and cap at 40, five per tier, giving the tiers that the five-entry arrays
	/// below cover.
	/// </summary>
	private readonly int _gtStartingPlayerLevel = 20;
	private readonly int _gtLevelsPerTier = 5;
	/// <summary>
	/// With these values (40 − 20) / 5 = 4, so a tier index counted from the starting level runs 0
	/// to 4, which is exactly the five slots of each nugget array.
	/// </summary>
	private readonly int _gtMaxPlayerLevel = 40;
	/// <summary>
	/// Indexed by tier. Hit points climb from 150 in the first slot to 700 in the fifth, and the
	/// melee and ranged arrays differ only in their first two values.
	/// </summary>
	private readonly float[] _gtNuggetHp = new float[] {150f, 180f, 225f, 450f, 700f};
	private readonly float[] _gtNuggetMeleeDps = new float[] {0.18f, 0.18f, 0.27f, 0.55f, 0.7f};
	private readonly float[] _gtNuggetRangedDps = new float[] {0.15f, 0.15f, 0.27f, 0.55f, 0.7f};
	private int _gtCurrentTrackingIndex = 1001;

	// Trigger Effect Convenience Functions
	// Version with paramaters grouped together as aruments

	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field,
		float delta) {
		// Callers that omit relativity always get the string "Absolute" passed to the full
		// overload.
		TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
	}

	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field,
		float delta, string strRelativity) {
		// In every wrapper here, AddTriggerEffect comes first and the parameter setters follow it.
		// Each setter also passes false as its last argument.
		AddTriggerEffect("Modify ProtoUnit");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
		// The enum is cast to its integer value because the field goes through the int setter.
		SetTriggerEffectParamInt("Field", (int) field, false);
		SetTriggerEffectParamFloat("Delta", delta, false);
		SetTriggerEffectParam("Relativity", strRelativity, false);
	}

	public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit) {
		AddTriggerEffect("Unforbid and Enable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
	}

	public void TriggerEffect_SetPlayerDefeated(int playerID) {
		AddTriggerEffect("Set Player Defeated");
		// Stores the ID under "Player" rather than "PlayerID", as the two destroy-all wrappers
		// below also do.
		SetTriggerEffectParamInt("Player", playerID, false);
	}

	public void TriggerEffect_PlayerDestroyAllUnits(int playerID) {
		AddTriggerEffect("Player Destroy All Units");
		SetTriggerEffectParamInt("Player", playerID, false);
	}

	public void TriggerEffect_PlayerDestroyAllBuildings(int playerID) {
		AddTriggerEffect("Player Destroy All Buildings");
		SetTriggerEffectParamInt("Player", playerID, false);
	}

	/// <summary>
	/// Position and the flash flag go in as text through the string setter, not as typed values.
	/// </summary>
	public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool) {
		AddTriggerEffect("Flare Minimap");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParamFloat("Duration", duration, false);
		SetTriggerEffectParam("Position", strPos, false);
		SetTriggerEffectParam("Flash", strFlashBool, false);
	}

	public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG,
		float colorB) {
		AddTriggerEffect("Flash UI");
		SetTriggerEffectParam("Name", strName, false);
		SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
		SetTriggerEffectParamFloat("ColorR", colorR, false);
		SetTriggerEffectParamFloat("ColorG", colorG, false);
		SetTriggerEffectParamFloat("ColorB", colorB, false);
	}

	/// <summary>
	/// The start time, stop time and event ID all go through the int setter, while the name and
	/// message stay text.
	/// </summary>
	public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID) {
		AddTriggerEffect("Counter:Add Timer");
		SetTriggerEffectParam("Name", strName, false);
		SetTriggerEffectParamInt("Start", startTime, false);
		SetTriggerEffectParamInt("Stop", endTime, false);
		SetTriggerEffectParam("Msg", strMsg, false);
		SetTriggerEffectParamInt("Event", eventID, false);
	}

	public void TriggerEffect_SetLighting(string setName, float fadeTime) {
		AddTriggerEffect("Set Lighting");
		SetTriggerEffectParam("SetName", setName, false);
		SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
	}

	public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos) {
		AddTriggerEffect("Army Build Building");
		// The army is addressed by its owning player and army ID together, through the
		// army-specific setter.
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
		SetTriggerEffectParam("DstPoint", strPos, false);
	}

	public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration) {
		AddTriggerEffect("Army Flash");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParamFloat("Duration", duration, false);
	}

	public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert) {
		AddTriggerEffect("Army Convert");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
	}

	/// <summary>
	/// Attack-move is passed as text. This overload sets no EventID parameter.
	/// </summary>
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove) {
		AddTriggerEffect("Army Move");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("DstPoint", strDestPos, false);
		SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
	}

	/// <summary>
	/// Same as the overload above, plus an EventID parameter on the same effect.
	/// </summary>
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove,
		int eventID) {
		AddTriggerEffect("Army Move");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("DstPoint", strDestPos, false);
		SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
		SetTriggerEffectParamInt("EventID", eventID, false);
	}

	// Deploys an army
	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count,
		string strBoolClear) {
		// Delegates with a heading of 0.
		TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
	}

	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count,
		int heading, string strBoolClear) {
		AddTriggerEffect("Army Deploy");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("ProtoName", strUnit, false);
		SetTriggerEffectParam("Location", strPos, false);
		SetTriggerEffectParamInt("Count", count, false);
		SetTriggerEffectParamInt("Heading", heading, false);
		// The clear flag is text, like the other boolean-style parameters in these wrappers.
		SetTriggerEffectParam("Clear", strBoolClear, false);
	}

	public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr) {
		AddTriggerEffect("Army Set Stance");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("Stance", stanceStr, false);
	}

	public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID) {
		AddTriggerEffect("Diplomacy");
		SetTriggerEffectParamInt("Player1", player1ID, false);
		SetTriggerEffectParam("Status", strStatus, false);
		SetTriggerEffectParamInt("Player2", player2ID, false);
	}


	/// <summary>
	/// Differs from TriggerEffect_Diplomacy only in the effect name. The parameter names and order
	/// are identical.
	/// </summary>
	public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID) {
		AddTriggerEffect("Diplomacy One Way");
		SetTriggerEffectParamInt("Player1", player1ID, false);
		SetTriggerEffectParam("Status", strStatus, false);
		SetTriggerEffectParamInt("Player2", player2ID, false);
	}

	public void TriggerEffect_GrantResources(int playerID, string strResource, int amount) {
		AddTriggerEffect("Grant Resources");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ResName", strResource, false);
		SetTriggerEffectParamInt("Amount", amount, false);
	}

	/// <summary>
	/// distLOS is the only numeric setting here; the blackmap flag is passed as text.
	/// </summary>
	public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS,
		string strBoolBlackmapOnly) {
		AddTriggerEffect("Revealer : Create");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("RevealerName", strRevealerName, false);
		SetTriggerEffectParam("RevealerLoc", strPos, false);
		SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
		SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
	}

	public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool) {
		AddTriggerEffect("Revealer : Set Active State");
		SetTriggerEffectParam("RevealerName", strRevealerName, false);
		SetTriggerEffectParam("ActiveState", strBool, false);
	}

	public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter) {
		AddTriggerEffect("AI Func");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("FnName", strFuncName, false);
		SetTriggerEffectParamInt("Parameter", parameter, false);
	}

	/// <summary>
	/// Like TriggerEffect_UnitCreate, plus a count and a heading.
	/// </summary>
	public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading) {
		AddTriggerEffect("Unit Create Multi");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoName", strUnit, false);
		SetTriggerEffectParam("Location", strPos, false);
		SetTriggerEffectParamInt("Count", count, false);
		SetTriggerEffectParamInt("Heading", heading, false);
	}

	public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos) {
		AddTriggerEffect("Unit Create");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoName", strUnit, false);
		SetTriggerEffectParam("Location", strPos, false);
	}

	public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet) {
		AddTriggerEffect("Set Tech Status");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParamInt("TechID", techID, false);
		SetTriggerEffectParamInt("Status", statusToSet, false);
	}

	/// <summary>
	/// The argument is stored under "EventID" regardless of its name.
	/// </summary>
	public void TriggerEffect_FireEvent(int triggerID) {
		AddTriggerEffect("Fire Event");
		SetTriggerEffectParamInt("EventID", triggerID, false);
	}

	public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap) {
		AddTriggerEffect("Render Fog/Black Map");
		SetTriggerEffectParam("Fog", boolShowFog, false);
		SetTriggerEffectParam("Black", boolShowBlackMap, false);
	}

	public void TriggerEffect_PlaySoundSet(string strSetName) {
		AddTriggerEffect("Play SoundSet");
		SetTriggerEffectParam("SetName", strSetName, false);
	}

	public void TriggerEffect_AttachEffect(int unitID, string filename) {
		AddTriggerEffect("Attach Effect");
		// The source object is set through the unit-specific setter, using the unit ID.
		SetTriggerEffectParamUnit("SrcObject", unitID, false);
		SetTriggerEffectParam("Filename", filename, false);
	}

	public override void Main() {
		// UtilsGT_PreInit runs before anything else. UtilsGT_Init runs later, only after the quest
		// areas and external objects are in place.
		UtilsGT_PreInit();
		SetStatusText("", 0.01f);

		// The setting is compared case-insensitively. "Small" or "Large" swaps the tile budget and
		// the multiplier together. Any other value, including "Standard", keeps the Standard
		// defaults.
		m_MapSize = VariableGet("mapSize", m_MapSize);
		if (string.Compare(m_MapSize, "Small", true) == 0) {
			m_PlayerTiles = m_PlayerTilesS;
			m_MapSizeMultiplier = m_MapSizeMultiplierS;
		} else if (string.Compare(m_MapSize, "Large", true) == 0) {
			m_PlayerTiles = m_PlayerTilesL;
			m_MapSizeMultiplier = m_MapSizeMultiplierL;
		}

		// For Standard, 2 × √24000 ≈ 309.8, which truncates to a 309 m square.
		int mapDimension = (int) (2.0 * Math.Sqrt(m_PlayerTiles));
		Info("Map size=" + mapDimension + "m x " + mapDimension + "m");
		SetMapSize(mapDimension, mapDimension);

		// Runs before baseMix is first read by InitializeAsLandWithMix and later by the big cliff.
		GetTerrain(m_DefaultTerrain);
		SetMapElevationParameters(ElevationType.Turbulence, 0.02f, 5, 0.5f, 7f);
		InitializeAsLandWithMix(baseMix, 5f, 0f);
		SetMapType(m_MapType);
		SetStatusText("", 0.1f);

		// These classes tag the areas built below so that distance constraints can refer to them
		// by class.
		Class playerClass = new Class("player");
		Class cliffClass = new Class("classCliff");
		Class forestClass = new Class("forest");
		Class questTargetClass = new Class("questTargets");
		Class bigCliffClass = new Class("classBigCliff");

		Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2f);
		new ClassDistanceConstraint("avoid forest", forestClass, 5f);
		Constraint avoidCliffs = new ClassDistanceConstraint("avoid cliffs", cliffClass, 5f);
		new ClassDistanceConstraint("keep away from the player", playerClass, 10f);
		new ClassDistanceConstraint("keep away from the player long", playerClass, 60f);
		new ClassDistanceConstraint("keep away from the player medium", playerClass, 25f);
		Constraint forestVsResource = new TypeDistanceConstraint("forest", "resource", 4f);
		Constraint forestVsForest = new ClassDistanceConstraint("forest vs forest", forestClass, 45f);
		new ClassDistanceConstraint("small avoid forest", forestClass, 10f);
		Constraint goldVsGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 60f);
		Constraint stoneVsStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 60f);
		Constraint deerVsDeer = new TypeDistanceConstraint("deer vs deer", huntableType, 30f);
		Constraint deerVsGold = new TypeDistanceConstraint("deer vs gold", "gold", 5f);
		deerVsGold.SetBufferDistance(10f);
		Constraint deerVsStone = new TypeDistanceConstraint("deer vs stone", "stone", 5f);
		deerVsStone.SetBufferDistance(10f);
		Constraint deerVsTree = new TypeDistanceConstraint("deer vs tree", "tree", 6f);
		deerVsTree.SetBufferDistance(10f);
		Constraint predatorVsPredator = new TypeDistanceConstraint("predator vs predator", predatorType, 80f);
		Constraint predatorVsForest = new ClassDistanceConstraint("predator vs forest", forestClass, 10f);
		Constraint dangerousVsDangerous = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60f);
		Constraint dangerousVsForest = new ClassDistanceConstraint("dangerous vs forest", forestClass, 10f);
		Constraint cliffVsCliff = new ClassDistanceConstraint("cliff vs cliff", cliffClass, 30f);
		Constraint resourcesVsBigCliff = new ClassDistanceConstraint("resources vs bigcliff", bigCliffClass, 6f);
		// The two quest constraints differ only in distance, 5 versus 30. Predators use the far
		// one, and every other later placement uses the near one.
		Constraint questTargetConstraint = new ClassDistanceConstraint("quest target constraint", questTargetClass, 5f);
		Constraint questTargetConstraintFar = new ClassDistanceConstraint("quest target constraint far", questTargetClass, 30f);
		SetStatusText("", 0.3f);

		// Players are set on a circle at radius fraction 0.38, within the placement section set on
		// the next line.
		SetPlacementTeam(0);
		SetPlacementSection(0.4f, 0.5f);
		PlacePlayersCircular(0.38f, 0.38f, 0f);
		// Player areas join playerClass, which is also handed to GenerateNuggets at the end.
		CreatePlayerAreas(playerClass, 100, false);
		SetStatusText("", 0.4f);

		// Four quest areas of 400 tiles each, with coherence 1, are built at fixed fractional
		// positions. They go in before any cliff or forest so that later placements can avoid
		// them.
		Area questAreaA = new Area("Quest_Area_A");
		questAreaA.SetQuest(true);
		questAreaA.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questAreaA.SetLocation(0.8f, 0.7f);
		questAreaA.SetCoherence(1f);
		questAreaA.Build();

		Area questAreaB = new Area("Quest_Area_B");
		questAreaB.SetQuest(true);
		questAreaB.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questAreaB.SetLocation(0.4f, 0.85f);
		questAreaB.SetCoherence(1f);
		questAreaB.Build();

		Area questAreaC = new Area("Quest_Area_C");
		questAreaC.SetQuest(true);
		questAreaC.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questAreaC.SetLocation(0.4f, 0.4f);
		questAreaC.SetCoherence(1f);
		questAreaC.Build();

		Area questAreaD = new Area("Quest_Area_D");
		questAreaD.SetQuest(true);
		questAreaD.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questAreaD.SetLocation(0.15f, 0.6f);
		questAreaD.SetCoherence(1f);
		questAreaD.Build();

		// Puts quest target objects into questTargetClass. Every later area and object carries a
		// quest target constraint, so this call has to come before them.
		PlaceExternalObjects(questTargetClass, 0f);
		UtilsGT_Init();
		SetStatusText("", 0.5f);

		// A single large cliff covering 0.12 of the map. It is tagged with both cliff classes, so
		// small cliffs keep their distance from it and resources keep theirs.
		Area bigCliff = new Area("big cliff");
		bigCliff.SetSize(0.12f, 0.12f);
		bigCliff.SetWarnFailure(false);
		bigCliff.SetCliffType(cliffType);
		bigCliff.SetMix(baseMix);
		bigCliff.AddToClass(cliffClass);
		bigCliff.AddToClass(bigCliffClass);
		bigCliff.AddConstraint(questTargetConstraint);
		bigCliff.AddConstraint(avoidAll);
		bigCliff.SetCliffEdge(0, 0.95f, 0f, 1f, 0);
		// Picks the sign of the height at random, so the cliff comes out at +8 or −8 from one run
		// to the next.
		if (RandInt(1, 2) == 1) {
			bigCliff.SetCliffHeight(8f, 1f, 1f, false);
		} else {
			bigCliff.SetCliffHeight(-8f, 1f, 1f, false);
		}
		// The centre (0.6, 0.5) is also where both influence segments start; they run toward (0.4,
		// 0.65) and toward x = 1. The next line turns off the world-circle limit for this area.
		bigCliff.SetLocation(0.6f, 0.5f);
		bigCliff.AddInfluenceSegment(0.6f, 0.5f, 0.4f, 0.65f);
		bigCliff.AddInfluenceSegment(0.6f, 0.5f, 1f, 0.35f);
		bigCliff.SetObeyWorldCircleConstraint(false);
		bigCliff.SetCoherence(0.7f);
		bigCliff.SetSmoothDistance(10);
		bigCliff.Build();

		// Created from bigCliff only after it has been built. Mines use the 10 m version and
		// forests the 30 m version.
		Constraint cliffEdgeConstraint = new CliffEdgeDistanceConstraint("cliff edge constraint", bigCliff, 10f);
		Constraint longCliffEdgeConstraint = new CliffEdgeDistanceConstraint("long cliff edge constraint", bigCliff, 30f);

		// Four attempts. Each small cliff keeps 30 from other cliffs, and a random sign gives a
		// height of 6 or −6.
		int smallCliffCount = 4;
		m_FailCount = 0;
		for (int i = 0; i < smallCliffCount; i++) {
			Area smallCliff = new Area("small cliff" + i);
			smallCliff.SetSize(AreaTilesToFraction(300), AreaTilesToFraction(500));
			smallCliff.SetWarnFailure(false);
			smallCliff.SetCliffType(cliffType);
			smallCliff.AddToClass(cliffClass);
			smallCliff.AddConstraint(cliffVsCliff);
			smallCliff.AddConstraint(questTargetConstraint);
			smallCliff.AddConstraint(avoidAll);
			smallCliff.SetCliffEdge(2, 0.35f, 0f, 1f, 0);
			if (RandInt(1, 2) == 1) {
				smallCliff.SetCliffHeight(6f, 1f, 1f, false);
			} else {
				smallCliff.SetCliffHeight(-6f, 1f, 1f, false);
			}
			smallCliff.SetCoherence(0.85f);
			// A failed build increments m_FailCount and a success resets it, so only an unbroken
			// run of failures counts.
			if (!smallCliff.Build()) {
				m_FailCount++;
				if (m_FailCount >= 5) {
					break;
				}
			} else {
				m_FailCount = 0;
			}
		}
		SetStatusText("", 0.6f);

		// Six forests per multiplier, so 6, 12 or 24 for Small, Standard or Large. Each keeps 45
		// from other forests and stops early after five consecutive failures.
		int forestCount = 6 * m_MapSizeMultiplier;
		m_FailCount = 0;
		for (int i = 0; i < forestCount; i++) {
			Area forest = new Area("forest" + i);
			forest.SetWarnFailure(false);
			forest.SetSize(AreaTilesToFraction(100), AreaTilesToFraction(300));
			forest.SetForestType(forestType);
			forest.SetForestDensity(1f);
			forest.SetForestClumpiness(0f);
			forest.SetForestUnderbrush(0f);
			forest.SetCoherence(0.3f);
			forest.SetSmoothDistance(10);
			forest.AddToClass(forestClass);
			forest.AddConstraint(avoidAll);
			forest.AddConstraint(longCliffEdgeConstraint);
			forest.AddConstraint(forestVsForest);
			forest.AddConstraint(forestVsResource);
			forest.AddConstraint(questTargetConstraint);
			if (!forest.Build()) {
				m_FailCount++;
				if (m_FailCount >= 5) {
					break;
				}
			} else {
				m_FailCount = 0;
			}
		}
		SetStatusText("", 0.7f);

		// Gold and stone each place 5 × multiplier mines around the centre, within half the map
		// width. Each kind keeps 60 apart from its own type.
		int goldCount = 5 * m_MapSizeMultiplier;
		ObjectDef goldMine = new ObjectDef("GoldMine");
		goldMine.AddItem("MineGold", 1, 0f);
		goldMine.SetMinDistance(0f);
		goldMine.SetMaxDistance(XFractionToMeters(0.5f));
		goldMine.AddConstraint(avoidAll);
		goldMine.AddConstraint(cliffEdgeConstraint);
		goldMine.AddConstraint(resourcesVsBigCliff);
		goldMine.AddConstraint(goldVsGold);
		goldMine.AddConstraint(questTargetConstraint);
		goldMine.PlaceAtLoc(0, 0.5f, 0.5f, goldCount);

		int stoneCount = 5 * m_MapSizeMultiplier;
		ObjectDef stoneMine = new ObjectDef("StoneMine");
		stoneMine.AddItem("MineStone", 1, 0f);
		stoneMine.SetMinDistance(0f);
		stoneMine.SetMaxDistance(XFractionToMeters(0.5f));
		stoneMine.AddConstraint(avoidAll);
		stoneMine.AddConstraint(cliffEdgeConstraint);
		stoneMine.AddConstraint(resourcesVsBigCliff);
		stoneMine.AddConstraint(stoneVsStone);
		stoneMine.AddConstraint(questTargetConstraint);
		stoneMine.PlaceAtLoc(0, 0.5f, 0.5f, stoneCount);
		SetStatusText("", 0.8f);

		// huntableCount is drawn once, so every hunting area in the loop gets the same herd size.
		// The loop starts at 1, so it runs 6 × multiplier − 1 times: 11 areas on Standard.
		int huntableCount = RandInt(6, 8);
		for (int i = 1; i < 6 * m_MapSizeMultiplier; i++) {
			GenericHuntingArea huntingArea = new GenericHuntingArea(region, huntableType, huntableCount);
			huntingArea.MainArea.AddConstraint(questTargetConstraint);
			huntingArea.MainArea.AddConstraint(deerVsDeer);
			huntingArea.MainArea.AddConstraint(deerVsGold);
			huntingArea.MainArea.AddConstraint(deerVsStone);
			huntingArea.MainArea.AddConstraint(deerVsTree);
			huntingArea.MainArea.AddConstraint(avoidCliffs);
			huntingArea.Place();
		}
		SetStatusText("", 0.83f);

		ObjectDef predatorDef = new ObjectDef("predator");
		// The count is drawn once and used as the group size for every one of the 2 × multiplier
		// predator groups. Each group keeps 80 from other predators.
		int predatorCount = RandInt(1, suggestedPredatorNum);
		predatorDef.AddItem(predatorType, predatorCount, 4f);
		predatorDef.SetMinDistance(0f);
		predatorDef.SetMaxDistance(XFractionToMeters(0.5f));
		predatorDef.AddConstraint(avoidAll);
		predatorDef.AddConstraint(predatorVsPredator);
		predatorDef.AddConstraint(predatorVsForest);
		predatorDef.AddConstraint(questTargetConstraintFar);
		predatorDef.AddConstraint(resourcesVsBigCliff);
		predatorDef.PlaceAtLoc(0, 0.5f, 0.5f, 2 * m_MapSizeMultiplier);
		SetStatusText("", 0.86f);

		ObjectDef dangerousDef = new ObjectDef("dangerous");
		dangerousDef.AddItem(dangerousType, suggestedDangerousTypeNum, 4f);
		dangerousDef.SetMinDistance(0f);
		dangerousDef.SetMaxDistance(XFractionToMeters(0.5f));
		dangerousDef.AddConstraint(avoidAll);
		dangerousDef.AddConstraint(dangerousVsDangerous);
		dangerousDef.AddConstraint(dangerousVsForest);
		dangerousDef.AddConstraint(resourcesVsBigCliff);
		dangerousDef.AddConstraint(questTargetConstraint);
		// Places one group per call. The loop starts at 1, so it makes 3 × multiplier − 1 calls: 5
		// on Standard.
		for (int i = 1; i < 3 * m_MapSizeMultiplier; i++) {
			dangerousDef.PlaceAtLoc(0, 0.5f, 0.5f, 1);
		}
		SetStatusText("", 0.89f);

		ObjectDef stragglerTree = new ObjectDef("straggler tree");
		// Each placement puts down 3 trees and 2 grass blades. With 15 × multiplier placements,
		// that is 30 on Standard.
		stragglerTree.AddItem(stragglerTreeType, 3, 4f);
		stragglerTree.AddItem(grassBladesType, 2, 2f);
		stragglerTree.SetMinDistance(0f);
		stragglerTree.SetMaxDistance(XFractionToMeters(0.5f));
		stragglerTree.AddConstraint(avoidAll);
		stragglerTree.AddConstraint(questTargetConstraint);
		stragglerTree.PlaceAtLoc(0, 0.5f, 0.5f, 15 * m_MapSizeMultiplier);
		SetStatusText("", 0.98f);

		// Receives the size string along with the player, quest target and cliff classes built
		// above.
		GenerateNuggets(m_MapSize, playerClass, questTargetClass, cliffClass, false);
	}
}
