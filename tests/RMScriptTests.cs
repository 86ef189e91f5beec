/*
 * Builds maps through RMScript.Main with at most one host variable set, and checks the lines the
 * engine logs for them. The tests cover map side and object counts per map size, the nugget
 * guardians' stat deltas per player level, and the parameter lines the trigger-effect helpers
 * queue.
 */
using System.Collections.Generic;
using Xunit;

// One class, so that the tests run one at a time against the one map that the engine makes.
public class RMScriptTests {
	/// <summary>
	/// A null value leaves the variable unset, so the script falls back to its own default, as
	/// VariableGet returns the default for a missing name.
	/// </summary>
	static List<string> MakeMap(string name, string value) {
		RMScript map = new RMScript();
		if (value != null) {
			map.Variables[name] = value;
		}
		map.Main();
		return map.Log;
	}

	[Theory]
	[InlineData("Small", 244, 6, 5, 5)]
	[InlineData("Large", 379, 24, 23, 20)]
	[InlineData("Huge", 309, 12, 11, 10)]
	public void MapSizeSetsSideAndCounts(string size, int side, int forests, int herds, int gold) {
		List<string> log = MakeMap("mapSize", size);

		Assert.Contains("SetMapSize " + side + " " + side, log);
		Assert.Contains("InitializeAsLandWithMix GreekCoastMix 5 0", log);
		Assert.Equal(forests, log.FindAll(l => l.StartsWith("Build forest")).Count);
		List<string> placedHerds = log.FindAll(l => l.StartsWith("PlaceHerd"));
		Assert.Equal(herds, placedHerds.Count);
		Assert.All(placedHerds, l => Assert.EndsWith(" Deer", l));
		// The gold line holds the count, then the object def's items as "count type", then the
		// player, here 0.
		Assert.Contains("PlaceAtLoc GoldMine " + gold + " of 1 MineGold for player 0", log);
	}

	[Theory]
	[InlineData(null, "150", "0.18", "0.15")]
	[InlineData("32", "225", "0.27", "0.27")]
	[InlineData("55", "700", "0.7", "0.7")]
	public void PlayerTierSetsNuggetGuardians(string level, string hp, string melee, string ranged) {
		List<string> log = MakeMap("GT_PlayerTier", level);

		// The log formats floats and bools with the invariant culture, so deltas read like "0.18"
		// on any locale and flags read "False".
		List<string> deltas = log.FindAll(l => l.StartsWith("SetTriggerEffectParamFloat Delta"));
		Assert.Equal(new[] {
			"SetTriggerEffectParamFloat Delta " + hp + " False",
			"SetTriggerEffectParamFloat Delta " + melee + " False",
			"SetTriggerEffectParamFloat Delta " + ranged + " False"
		}, deltas);
		Assert.Contains("SetTriggerEffectParam ProtoUnit NuggetGuardian False", log);
	}

	[Fact]
	public void TriggerEffectHelpersQueueTheirParameters() {
		// Main is never called here, so the log holds only the helpers' lines, and Log[0] is the
		// first line the first helper writes.
		RMScript map = new RMScript();

		map.TriggerEffect_PlayerDestroyAllUnits(3);
		map.TriggerEffect_ModifyProtounit(1, "Deer", ModifyProtoUnitFields.Hitpoints, 5f);
		map.TriggerEffect_ArmyDeploy(1, 2, "Wolf", "10,10", 4, "true");
		map.TriggerEffect_ArmyMove(1, 2, "20,20", "false", 7);

		Assert.Equal("AddTriggerEffect Player Destroy All Units", map.Log[0]);
		Assert.Equal("SetTriggerEffectParamInt Player 3 False", map.Log[1]);
		Assert.Contains("SetTriggerEffectParam Relativity Absolute False", map.Log);
		Assert.Contains("SetTriggerEffectParamInt Heading 0 False", map.Log);
		// The last logged line comes from TriggerEffect_ArmyMove, which passes its EventID of 7 as
		// its final parameter.
		Assert.Equal("SetTriggerEffectParamInt EventID 7 False", map.Log[map.Log.Count - 1]);
	}
}
