using System;

public partial class RMScript {
	private int _gtTierIndex;

	// Reads the player's level, held between the starting and the maximum level, and keeps its
	// tier index, 0 to 4.
	void UtilsGT_PreInit() {
		int level = int.Parse(VariableGet(_gtPlayerTier, _gtStartingPlayerLevel.ToString()));
		level = Math.Min(Math.Max(level, _gtStartingPlayerLevel), _gtMaxPlayerLevel);
		_gtTierIndex = (level - _gtStartingPlayerLevel) / _gtLevelsPerTier;
	}

	// Player 0, nature, owns the nuggets' guardians, so their stats are set for that player.
	void UtilsGT_Init() {
		TriggerEffect_ModifyProtounit(0, "NuggetGuardian", ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[_gtTierIndex]);
		TriggerEffect_ModifyProtounit(0, "NuggetGuardian", ModifyProtoUnitFields.MeleeDps,
			_gtNuggetMeleeDps[_gtTierIndex]);
		TriggerEffect_ModifyProtounit(0, "NuggetGuardian", ModifyProtoUnitFields.RangedDps,
			_gtNuggetRangedDps[_gtTierIndex]);
	}
}
