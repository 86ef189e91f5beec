/*
 * Holds named terrain presets and per-region animal sets, and copies one preset, with its region's
 * animals, into RMScript's fields for later map steps. The constructor registers the presets;
 * GetTerrain looks a preset up by name, then its animals by the preset's region.
 */
using System.Collections.Generic;

public enum TerrainPickerRegionType {
	Greek
}

public class TerrainData {
	public string mix;
	public string cliffType;
	public string forestType;
	public string stragglerTreeType;
	public string grassBladesType;
	public TerrainPickerRegionType region;

	public TerrainData(string mix, string cliffType, string forestType, string stragglerTreeType,
		string grassBladesType, TerrainPickerRegionType region) {
		this.mix = mix;
		this.cliffType = cliffType;
		this.forestType = forestType;
		this.stragglerTreeType = stragglerTreeType;
		this.grassBladesType = grassBladesType;
		this.region = region;
	}
}

public class AnimalCollective {
	public string huntableType;
	public string predatorType;
	public string dangerousType;
	public int suggestedPredatorNum;
	public int suggestedDangerousTypeNum;

	public AnimalCollective(string huntableType, string predatorType, string dangerousType,
		int suggestedPredatorNum, int suggestedDangerousTypeNum) {
		this.huntableType = huntableType;
		this.predatorType = predatorType;
		this.dangerousType = dangerousType;
		this.suggestedPredatorNum = suggestedPredatorNum;
		this.suggestedDangerousTypeNum = suggestedDangerousTypeNum;
	}
}

public partial class RMScript {
	/// <summary>
	/// Filled only by GetTerrain, so they hold defaults until it has run.
	/// </summary>
	string baseMix;
	string cliffType;
	string forestType;
	string stragglerTreeType;
	string grassBladesType;
	TerrainPickerRegionType region;
	string huntableType;
	string predatorType;
	string dangerousType;
	int suggestedPredatorNum;
	int suggestedDangerousTypeNum;

	public RMScript() {
		// Registering in the constructor gives every new RMScript this preset before any lookup.
		terrainList.Add("Greek Coast", new TerrainData("GreekCoastMix", "GreekCliff", "GreekForest", "OliveTree",
			"GrassBlades", TerrainPickerRegionType.Greek));
		animalList.Add(TerrainPickerRegionType.Greek, new AnimalCollective("Deer", "Wolf", "Boar", 3, 2));
	}

	// An unknown name throws the dictionary's KeyNotFoundException.
	void GetTerrain(string name) {
		TerrainData terrain = terrainList[name];
		baseMix = terrain.mix;
		cliffType = terrain.cliffType;
		forestType = terrain.forestType;
		stragglerTreeType = terrain.stragglerTreeType;
		grassBladesType = terrain.grassBladesType;
		region = terrain.region;

		// Animals are keyed by region, not by terrain name, so every terrain of one region shares
		// them: "Greek Coast" gives region Greek, hence huntable Deer, predator Wolf and dangerous
		// Boar, with suggested counts 3 and 2.
		AnimalCollective animals = animalList[region];
		huntableType = animals.huntableType;
		predatorType = animals.predatorType;
		dangerousType = animals.dangerousType;
		suggestedPredatorNum = animals.suggestedPredatorNum;
		suggestedDangerousTypeNum = animals.suggestedDangerousTypeNum;
	}
}
