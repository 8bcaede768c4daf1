/*
 * Loads the game's binary configuration tables on demand and keeps each one cached. Each GetTbXxx
 * accessor returns its cached table if there is one. Otherwise it asks loadConfigByte for the
 * bytes stored under a fixed lowercase key, builds the generated table type from them and stores
 * the result in the matching protected field. loadConfigByte reads either loose .bytes files from
 * a data directory, when a marker file exists, or TextAssets from one asset bundle. OnInit picks
 * the directory and the bundle by application version and holds the bundle with a reference count.
 * TranslateText passes a string callback to the tables already loaded. destroyTable and Reset drop
 * the cached tables so the next accessor call reloads them, and OnDestroy also releases the bundle
 * reference. GetHeaddressFrameConfig builds a lookup dictionary from one table the first time it
 * is called.
 */
using System;
using System.Collections.Generic;
using Bright.Config;
using Bright.Serialization;
using UnityEngine;
using Elravex;

namespace cfg
{
	/// <summary>
	/// Derives from Manager&lt;ConfigManager&gt; and overrides OnInit, OnDisConnect and OnDestroy.
	/// Holds one nullable field per configuration table. A null field means the table has not been
	/// loaded yet, failed to load or was dropped by destroyTable; in each of these cases the
	/// matching accessor tries to load it again.
	/// </summary>
	public class ConfigManager : Manager<ConfigManager>
	{
		/// <summary>
		/// Each table field below is assigned only by its GetTbXxx accessor, visited by
		/// TranslateText through a null check and set back to null by destroyTable. A subclass that
		/// reads one of these protected fields directly sees null until that accessor has run at
		/// least once.
		/// </summary>
		protected cfg.Skill.TbStudySkillConfig TbStudySkillConfig;
		protected cfg.Skill.TbSkillConfig TbSkillConfig;
		protected cfg.Skill.TbTechConfig TbTechConfig;
		/// <summary>
		/// The namespace is spelled cfg.Acessory, and the accessor's key uses the same spelling,
		/// acessory_tbaccessoryconfig.
		/// </summary>
		protected cfg.Acessory.TbAccessoryConfig TbAccessoryConfig;
		protected cfg.Chat.TbChatBoxConfig TbChatBoxConfig;
		protected cfg.Collection.TbCollectionConfig TbCollectionConfig;
		protected cfg.Gm.TbGmCommandConfig TbGmCommandConfig;
		protected cfg.Gm.TbGmMainConfig TbGmMainConfig;
		protected cfg.Gm.TbGmPetEffectConfig TbGmPetEffectConfig;
		protected cfg.Gm.TbGmHeaddressConfig TbGmHeaddressConfig;
		protected cfg.Map.TbWarpConfig TbWarpConfig;
		protected cfg.Map.TbWorldMapConfig TbWorldMapConfig;
		protected cfg.Map.TbWorldMapInfoConfig TbWorldMapInfoConfig;
		protected cfg.Map.TbMapInfoConfig TbMapInfoConfig;
		protected cfg.Map.TbMapDayNightConfig TbMapDayNightConfig;
		protected cfg.Npc.TbNpcMirrorConfig TbNpcMirrorConfig;
		protected cfg.Pet.TbPefectPetMatConfig TbPefectPetMatConfig;
		protected cfg.Pet.TbPetMatConfig TbPetMatConfig;
		/// <summary>
		/// Sound-effect and background-music tables live in cfg.Actor, so their keys start with
		/// actor_ rather than with a sound-related prefix.
		/// </summary>
		protected cfg.Actor.TbSeConfig TbSeConfig;
		protected cfg.Actor.TbBgmConfig TbBgmConfig;
		protected cfg.Task.TbMissionCheckConfig TbMissionCheckConfig;
		protected cfg.Task.TbMissionInfoConfig TbMissionInfoConfig;
		protected cfg.Task.TbMissionMainConfig TbMissionMainConfig;
		protected cfg.Task.TbMissionStepInfoConfig TbMissionStepInfoConfig;
		protected cfg.Pet.TbRaceRelationshipConfig TbRaceRelationshipConfig;
		protected cfg.Player.TbNamePreConfig TbNamePreConfig;
		protected cfg.Player.TbNameMidConfig TbNameMidConfig;
		protected cfg.Player.TbNameEndConfig TbNameEndConfig;
		protected cfg.HpMpPool.TbHpMpPoolNoticeConfig TbHpMpPoolNoticeConfig;
		protected cfg.Item.TbItemConfig TbItemConfig;
		protected cfg.Item.TbItemTypeConfig TbItemTypeConfig;
		protected cfg.Item.TbItemResourceConfig TbItemResourceConfig;
		protected cfg.Currency.TbCurrencyTypeConfig TbCurrencyTypeConfig;
		protected cfg.Pet.TbPetMutationHeloConfig TbPetMutationHeloConfig;
		protected cfg.Pet.TbPetRandAttrRateConfig TbPetRandAttrRateConfig;
		protected cfg.Other.TbFrameColorConfig TbFrameColorConfig;
		protected cfg.Other.TbAnimatorMirrorConfig TbAnimatorMirrorConfig;
		protected cfg.Other.TbChannelConfig TbChannelConfig;
		protected cfg.Other.TbHaloConfig TbHaloConfig;
		protected cfg.Other.TbRoadLampConfig TbRoadLampConfig;
		protected cfg.Other.TbAnimationOffectConfig TbAnimationOffectConfig;
		protected cfg.Title.TbTitleBackgroundWidthConfig TbTitleBackgroundWidthConfig;
		protected cfg.Actor.TbMapBgmConfig TbMapBgmConfig;
		protected cfg.Other.TbBeStrongerMainConfig TbBeStrongerMainConfig;
		protected cfg.Other.TbBeStrongerSubConfig TbBeStrongerSubConfig;
		protected cfg.Message.TbWindowsTipsConfig TbWindowsTipsConfig;
		protected cfg.Other.TbBeStrongerConfig TbBeStrongerConfig;
		protected cfg.Other.TbStrategyMainConfig TbStrategyMainConfig;
		protected cfg.Other.TbStrategySubConfig TbStrategySubConfig;
		protected cfg.Trust.TbTrustBaseConfig TbTrustBaseConfig;
		protected cfg.Trust.TbTrustRandItemConfig TbTrustRandItemConfig;
		protected cfg.Trust.TbTrustRandPetConfig TbTrustRandPetConfig;
		protected cfg.Trust.TbTrustTaskNpcConfig TbTrustTaskNpcConfig;
		/// <summary>
		/// The global parameter table is loaded lazily like the rest, so code that needs global
		/// values pays the load cost on its first GetTbGlobConfig call.
		/// </summary>
		protected cfg.Other.TbGlobConfig TbGlobConfig;
		protected cfg.Other.TbAreaBaseConfig TbAreaBaseConfig;
		/// <summary>
		/// Source of the dictionary built by GetHeaddressFrameConfig; the rows of this table are
		/// indexed by their Grano value.
		/// </summary>
		protected cfg.Other.TbHeaddressFrameConfig TbHeaddressFrameConfig;
		protected cfg.Other.TbModelChangeFrameConfig TbModelChangeFrameConfig;
		protected cfg.Other.TbRidePetSkinConfig TbRidePetSkinConfig;
		protected cfg.Other.TbRoleHaloConfig TbRoleHaloConfig;
		protected cfg.Other.TbRoleBankBaseConfig TbRoleBankBaseConfig;
		protected cfg.Other.TbRoleBankNpcListConfig TbRoleBankNpcListConfig;
		protected cfg.Other.TbAccountBankBaseConfig TbAccountBankBaseConfig;
		protected cfg.Pet.TbPetBookConfig TbPetBookConfig;
		protected cfg.Battle.TbBattleWatchConfig TbBattleWatchConfig;
		protected cfg.Other.TbRecipeInfoDescConfig TbRecipeInfoDescConfig;
		protected cfg.Other.TbRecipeBestItemConfig TbRecipeBestItemConfig;
		protected cfg.Pet.TbCommEnemyConfig TbCommEnemyConfig;
		protected cfg.Pet.TbEnemyTalkConfig TbEnemyTalkConfig;
		protected cfg.Pet.TbCommEnemyBaseConfig TbCommEnemyBaseConfig;
		protected cfg.Pet.TbEnemyGroupConfig TbEnemyGroupConfig;
		protected cfg.Pet.TbEnemyAIConfig TbEnemyAIConfig;
		protected cfg.Pet.TbPetTypesNameConfig TbPetTypesNameConfig;
		protected cfg.Skill.TbCommTechConfig TbCommTechConfig;
		protected cfg.Skill.TbCommSkillConfig TbCommSkillConfig;
		protected cfg.Skill.TbSkillExpConfig TbSkillExpConfig;
		protected cfg.Skill.TbSkillLvConfig TbSkillLvConfig;
		protected cfg.Skill.TbTechAreaConfig TbTechAreaConfig;
		protected cfg.Skill.TbJobsConfig TbJobsConfig;
		protected cfg.Message.TbMsgConfig TbMsgConfig;
		protected cfg.Npc.TbNpcConfig TbNpcConfig;
		protected cfg.Npc.TbBossNpcConfig TbBossNpcConfig;
		protected cfg.Npc.TbLuaNpcConfig TbLuaNpcConfig;
		protected cfg.Npc.TbShipHarborBaseConfig TbShipHarborBaseConfig;
		protected cfg.Npc.TbHarborMapConfig TbHarborMapConfig;
		protected cfg.Npc.TbShipMapConfig TbShipMapConfig;
		protected cfg.Map.TbEncountConfig TbEncountConfig;
		protected cfg.Map.TbDungeonEncountConfig TbDungeonEncountConfig;
		protected cfg.Map.TbMapEffectConfig TbMapEffectConfig;
		protected cfg.Map.TbDungeonConfig TbDungeonConfig;
		protected cfg.Map.TbNewMapSetConfig TbNewMapSetConfig;
		protected cfg.Title.TbTitleMapConfig TbTitleMapConfig;
		protected cfg.Title.TbTitleGetsConfig TbTitleGetsConfig;
		protected cfg.Player.TbExpConfig TbExpConfig;
		protected cfg.Other.TbRechargeBaseConfig TbRechargeBaseConfig;
		protected cfg.Other.TbRechargeConfig TbRechargeConfig;
		protected cfg.Other.TbRechargeShopConfig TbRechargeShopConfig;
		protected cfg.Pet.TbPetskySonCountConfig TbPetskySonCountConfig;
		protected cfg.Pet.TbPetResetPriceConfig TbPetResetPriceConfig;
		protected cfg.Pet.TbPetResetBaseConfig TbPetResetBaseConfig;
		protected cfg.Pet.TbPetResetRateConfig TbPetResetRateConfig;
		protected cfg.Pet.TbPetDamageConfig TbPetDamageConfig;
		protected cfg.Pet.TbPetAttributeBounsConfig TbPetAttributeBounsConfig;
		protected cfg.Pet.TbPetAdvAttrBaseConfig TbPetAdvAttrBaseConfig;
		protected cfg.Pet.TbPetAdvAttrAListConfig TbPetAdvAttrAListConfig;
		protected cfg.Pet.TbPetAdvAttrAPoolConfig TbPetAdvAttrAPoolConfig;
		protected cfg.Pet.TbPetPotentialBaseConfig TbPetPotentialBaseConfig;
		protected cfg.Pet.TbPetPotentialAttrConfig TbPetPotentialAttrConfig;
		protected cfg.Active.TbVipCardConfig TbVipCardConfig;
		protected cfg.Active.TbAdvVipCardConfig TbAdvVipCardConfig;
		protected cfg.Active.TbNew7DayScoreAwardConfig TbNew7DayScoreAwardConfig;
		protected cfg.Active.TbNew7DayDayTaskInfoConfig TbNew7DayDayTaskInfoConfig;
		protected cfg.Active.TbDailyActivityAwardConfig TbDailyActivityAwardConfig;
		protected cfg.Active.TbDailyActivityTaskConfig TbDailyActivityTaskConfig;
		protected cfg.Active.TbDailyActivityTaskTypeBaseConfig TbDailyActivityTaskTypeBaseConfig;
		protected cfg.Other.TbCommonRewardConfig TbCommonRewardConfig;
		protected cfg.Other.TbDungeonEnterConfig TbDungeonEnterConfig;
		protected cfg.Other.TbPetSacrificeBaseConfig TbPetSacrificeBaseConfig;
		protected cfg.Other.TbPetSoltRandPoolConfig TbPetSoltRandPoolConfig;
		protected cfg.Other.TbPetJKPoolListConfig TbPetJKPoolListConfig;
		protected cfg.Other.TbPetYKPoolListConfig TbPetYKPoolListConfig;
		protected cfg.Other.TbPetPKPoolListConfig TbPetPKPoolListConfig;
		protected cfg.Other.TbPetDrowPoolListConfig TbPetDrowPoolListConfig;
		protected cfg.Active.TbFirstRechargeConfig TbFirstRechargeConfig;
		protected cfg.Active.TbTotalRechargeBaseConfig TbTotalRechargeBaseConfig;
		protected cfg.Active.TbTotalRechargeConfig TbTotalRechargeConfig;
		protected cfg.Active.TbInvestConfig TbInvestConfig;
		protected cfg.Active.TbLayerBoxBaseConfig TbLayerBoxBaseConfig;
		protected cfg.Active.TbLayerBoxLayerConfig TbLayerBoxLayerConfig;
		protected cfg.Active.TbEasterEggBaseConfig TbEasterEggBaseConfig;
		protected cfg.Active.TbEasterEggLayerConfig TbEasterEggLayerConfig;
		protected cfg.Active.TbEasterEggShopConfig TbEasterEggShopConfig;
		protected cfg.Other.TbFamilyExpandConfig TbFamilyExpandConfig;
		protected cfg.Family.TbFamilyBaseConfig TbFamilyBaseConfig;
		protected cfg.Family.TbFamilyLevelConfig TbFamilyLevelConfig;
		protected cfg.Family.TbFamilyTrialPublicConfig TbFamilyTrialPublicConfig;
		protected cfg.Family.TbFamilyTrialMemberConfig TbFamilyTrialMemberConfig;
		protected cfg.Family.TbFamilyBrawlConfig TbFamilyBrawlConfig;
		protected cfg.Family.TbFamilyTrialBossConfig TbFamilyTrialBossConfig;
		protected cfg.Active.TbFruityBoxBaseConfig TbFruityBoxBaseConfig;
		protected cfg.Active.TbFruityBoxFruityConfig TbFruityBoxFruityConfig;
		protected cfg.Active.TbFruityBoxLuckyConfig TbFruityBoxLuckyConfig;
		protected cfg.Active.TbFruityBoxLayoutConfig TbFruityBoxLayoutConfig;
		protected cfg.Active.TbFruityBoxShopConfig TbFruityBoxShopConfig;
		protected cfg.Item.TbGemBaseConfig TbGemBaseConfig;
		protected cfg.Item.TbGemLvIdsConfig TbGemLvIdsConfig;
		protected cfg.Item.TbGemCostConfig TbGemCostConfig;
		protected cfg.Skill.TbMagicDamageBaseConfig TbMagicDamageBaseConfig;
		protected cfg.Skill.TbMagicDamageCalConfig TbMagicDamageCalConfig;
		protected cfg.Active.TbApexBaseConfig TbApexBaseConfig;
		protected cfg.Active.TbApexWeekRankConfig TbApexWeekRankConfig;
		protected cfg.Active.TbApexSeadRankConfig TbApexSeadRankConfig;
		protected cfg.Active.TbApexShopConfig TbApexShopConfig;
		protected cfg.Active.TbCivilianBaseConfig TbCivilianBaseConfig;
		protected cfg.Active.TbCivilianWeekRankConfig TbCivilianWeekRankConfig;
		protected cfg.Active.TbCivilianSeadRankConfig TbCivilianSeadRankConfig;
		protected cfg.Active.TbCivilianShopConfig TbCivilianShopConfig;
		protected cfg.Active.TbCivilianPetLimitConfig TbCivilianPetLimitConfig;
		protected cfg.Active.TbShareBaseConfig TbShareBaseConfig;
		protected cfg.Active.TbShareRankConfig TbShareRankConfig;
		protected cfg.Other.TbFlashSaleConfig TbFlashSaleConfig;
		protected cfg.Other.TbFlashLimitConfig TbFlashLimitConfig;
		protected cfg.Other.TbFlashBaseConfig TbFlashBaseConfig;
		protected cfg.Pet.TbPetBondListConfig TbPetBondListConfig;
		protected cfg.Active.TbDrawBoxWishBaseConfig TbDrawBoxWishBaseConfig;
		protected cfg.Active.TbDrawBoxWishTinyPoolConfig TbDrawBoxWishTinyPoolConfig;
		protected cfg.Active.TbDrawBoxWishHopePoolConfig TbDrawBoxWishHopePoolConfig;
		protected cfg.Active.TbDrawBoxWishKeyPoolConfig TbDrawBoxWishKeyPoolConfig;
		protected cfg.Active.TbDrawBoxWishgoldPoolConfig TbDrawBoxWishgoldPoolConfig;
		protected cfg.Active.TbDrawBoxWishRedeemMartConfig TbDrawBoxWishRedeemMartConfig;
		protected cfg.Active.TbDrawBoxWishDiffCostBaseConfig TbDrawBoxWishDiffCostBaseConfig;
		protected cfg.Active.TbDrawBoxWishDiffCostTinyPoolConfig TbDrawBoxWishDiffCostTinyPoolConfig;
		protected cfg.Active.TbDrawBoxWishDiffCostHopePoolConfig TbDrawBoxWishDiffCostHopePoolConfig;
		protected cfg.Active.TbDrawBoxWishDiffCostKeyPoolConfig TbDrawBoxWishDiffCostKeyPoolConfig;
		protected cfg.Active.TbDrawBoxWishDiffCostgoldPoolConfig TbDrawBoxWishDiffCostgoldPoolConfig;
		protected cfg.Active.TbDrawBoxWishDiffCostRedeemMartConfig TbDrawBoxWishDiffCostRedeemMartConfig;
		protected cfg.Active.TbFiveCharConfig TbFiveCharConfig;
		protected cfg.Active.TbFiveCharTinyPoolConfig TbFiveCharTinyPoolConfig;
		protected cfg.Active.TbFiveCharHopePoolConfig TbFiveCharHopePoolConfig;
		protected cfg.Active.TbFiveCharKeyPoolConfig TbFiveCharKeyPoolConfig;
		protected cfg.Active.TbLegacyOfTheLostBaseConfig TbLegacyOfTheLostBaseConfig;
		protected cfg.Active.TbLegacyOfTheLostRankConfig TbLegacyOfTheLostRankConfig;
		protected cfg.Active.TbLegacyOfTheLostPoolConfig TbLegacyOfTheLostPoolConfig;
		protected cfg.Active.TbLegacyOfTheLostRandConfig TbLegacyOfTheLostRandConfig;
		protected cfg.Active.TbShovelForTreasureBaseConfig TbShovelForTreasureBaseConfig;
		protected cfg.Active.TbShovelForTreasureTreasureConfig TbShovelForTreasureTreasureConfig;
		protected cfg.Trade.TbTradeTypeConfig TbTradeTypeConfig;
		protected cfg.Trade.TbTradeSubTypeConfig TbTradeSubTypeConfig;
		protected cfg.Trade.TbTradeItemWhiteListConfig TbTradeItemWhiteListConfig;
		protected cfg.Trade.TbTradePetWhiteListConfig TbTradePetWhiteListConfig;
		protected cfg.Trade.TbTradeStreetBaseConfig TbTradeStreetBaseConfig;
		protected cfg.Trade.TbTradeStreetImageConfig TbTradeStreetImageConfig;
		protected cfg.Trade.TbTradeStreetNoStallsConfig TbTradeStreetNoStallsConfig;
		protected cfg.Common.TbCommonConfig TbCommonConfig;
		protected cfg.Active.TbLuckRocketsBaseConfig TbLuckRocketsBaseConfig;
		protected cfg.Active.TbLuckRocketsPoolConfig TbLuckRocketsPoolConfig;
		/// <summary>
		/// The type name has no Config suffix, and its key is other_tbanimchangecolor; the suffix
		/// is not added anywhere when the key is formed.
		/// </summary>
		protected cfg.Other.TbAnimChangeColor TbAnimChangeColor;
		protected cfg.Other.TbAcousticConfig TbAcousticConfig;
		protected cfg.Other.TbAnimSeConfig TbAnimSeConfig;
		protected cfg.Battle.TbBattleProcBaseConfig TbBattleProcBaseConfig;
		protected cfg.Battle.TbBattleProcDropConfig TbBattleProcDropConfig;
		protected cfg.Item.TbEquipForceBaseConfig TbEquipForceBaseConfig;
		protected cfg.Item.TbEquipForceLimitConfig TbEquipForceLimitConfig;
		protected cfg.Item.TbEquipForceCostConfig TbEquipForceCostConfig;
		protected cfg.Item.TbEquipForceAttrRandConfig TbEquipForceAttrRandConfig;
		protected cfg.Item.TbEquipForceAttrPoolConfig TbEquipForceAttrPoolConfig;
		protected cfg.Team.TbTeamMapWhiteConfig TbTeamMapWhiteConfig;
		protected cfg.Team.TbTeamMapBlackConfig TbTeamMapBlackConfig;
		protected cfg.Team.TbTeamMapSafeConfig TbTeamMapSafeConfig;
		protected cfg.Active.TbFamilyBattleBaseConfig TbFamilyBattleBaseConfig;
		protected cfg.Active.TbFamilyBattleNewBaseConfig TbFamilyBattleNewBaseConfig;
		protected cfg.Active.TbFamilyBattleLandsListConfig TbFamilyBattleLandsListConfig;
		protected cfg.Active.TbFamilyBattleTimerListConfig TbFamilyBattleTimerListConfig;
		protected cfg.Active.TbFamilyBattleTalkListConfig TbFamilyBattleTalkListConfig;
		protected cfg.Active.TbBlindBoxBaseConfig TbBlindBoxBaseConfig;
		protected cfg.Active.TbBlindBoxPoolConfig TbBlindBoxPoolConfig;
		protected cfg.Pet.TbPetRideConfig TbPetRideConfig;
		protected cfg.Pet.TbPrayBaseConfig TbPrayBaseConfig;
		protected cfg.Pet.TbPrayLevelConfig TbPrayLevelConfig;
		protected cfg.Pet.TbPrayCostConfig TbPrayCostConfig;
		protected cfg.Pet.TbPrayLevelupCostConfig TbPrayLevelupCostConfig;
		/// <summary>
		/// This table sits in cfg.Player among the pet prayer tables, so its key begins with
		/// player_ and not pet_.
		/// </summary>
		protected cfg.Player.TbPrayPointConfig TbPrayPointConfig;
		protected cfg.Pet.TbPrayBonusConfig TbPrayBonusConfig;
		protected cfg.Activity.TbMonsterTowerBaseConfig TbMonsterTowerBaseConfig;
		protected cfg.Activity.TbMonsterTowerGoldRewardConfig TbMonsterTowerGoldRewardConfig;
		protected cfg.Activity.TbMonsterTowerCrystalRewardConfig TbMonsterTowerCrystalRewardConfig;
		protected cfg.Activity.TbMonsterTowerMonsterConfig TbMonsterTowerMonsterConfig;
		protected cfg.Activity.TbMonsterTowerAttrCycleConfig TbMonsterTowerAttrCycleConfig;
		protected cfg.Activity.TbMonsterTowerPetAttrConfig TbMonsterTowerPetAttrConfig;
		/// <summary>
		/// The namespace is spelled cfg.Sytem, and the key sytem_tbgameservertypeconfig follows
		/// that spelling.
		/// </summary>
		protected cfg.Sytem.TbGameServerTypeConfig TbGameServerTypeConfig;
		protected cfg.Map.TbRaidFloorConfig TbRaidFloorConfig;
		protected cfg.Family.TbFamilyCommunityLevelConfig TbFamilyCommunityLevelConfig;
		protected cfg.Family.TbFamilyBankLevelConfig TbFamilyBankLevelConfig;
		protected cfg.Family.TbFamilyTrainLevelConfig TbFamilyTrainLevelConfig;
		protected cfg.Family.TbFamilyInstituteLevelConfig TbFamilyInstituteLevelConfig;
		protected cfg.Family.TbFamilyDonateExpAwardConfig TbFamilyDonateExpAwardConfig;
		protected cfg.Family.TbFamilyExperienceConfig TbFamilyExperienceConfig;
		protected cfg.Family.TbFamilyTechConfig TbFamilyTechConfig;
		protected cfg.Family.TbFamilyTaskConfig TbFamilyTaskConfig;
		protected cfg.Family.TbFamilyActivityConfig TbFamilyActivityConfig;
		protected cfg.Family.TbFamilyBossConfig TbFamilyBossConfig;
		protected cfg.Other.TbModelFlurryPkConfig TbModelFlurryPkConfig;
		/// <summary>
		/// The HP and FP pool item tables share the cfg.HpFp namespace and therefore the hpfp_ key
		/// prefix, unlike TbHpMpPoolNoticeConfig, which uses hpmppool_.
		/// </summary>
		protected cfg.HpFp.TbHpPoolItemConfig TbHpPoolItemConfig;
		protected cfg.HpFp.TbFpPoolItemConfig TbFpPoolItemConfig;
		protected cfg.Other.TbOfflineTradeConfig TbOfflineTradeConfig;
		protected cfg.Player.TbChoosePetConfig TbChoosePetConfig;
		protected cfg.Battle.TbAutoBattleNavigationConfig TbAutoBattleNavigationConfig;
		protected cfg.Battle.TbFlurryPkBaseConfig TbFlurryPkBaseConfig;
		protected cfg.Battle.TbFlurryPkTalkMapConfig TbFlurryPkTalkMapConfig;
		protected cfg.Battle.TbFlurryPkTimerListConfig TbFlurryPkTimerListConfig;
		protected cfg.Battle.TbFlurryPkRankListConfig TbFlurryPkRankListConfig;
		/// <summary>
		/// The three boss battle tables here have no Config suffix, and their keys end in
		/// bossbattle accordingly.
		/// </summary>
		protected cfg.Battle.TbBaseBetaTestBossBattle TbBaseBetaTestBossBattle;
		protected cfg.Battle.TbBossBetaTestBossBattle TbBossBetaTestBossBattle;
		protected cfg.Battle.TbBattleBetaTestBossBattle TbBattleBetaTestBossBattle;
		protected cfg.Skill.TbJobsAncestryConfig TbJobsAncestryConfig;
		protected cfg.Map.TbGenBoxRateConfig TbGenBoxRateConfig;
		protected cfg.Active.TbCollectActivityCardAwardConfig TbCollectActivityCardAwardConfig;
		protected cfg.Active.TbCollectActivityCardOtherAwardConfig TbCollectActivityCardOtherAwardConfig;
		//---------------------------------------------------------
		
		
		
		/// <summary>
		/// 翻译文本
		/// </summary>
		public void TranslateText(Func<string, string, string> translator)
		{
		    	// Visits only tables that are already loaded: the ?. skips null fields, so a table
		    	// first loaded after this call is not handed to the translator by it. Call this
		    	// again after loading more tables if their text must go through the translator
		    	// too. The calls follow the order of the field list, and what each table does with
		    	// the translator happens inside that table's own TranslateText.
		    	TbStudySkillConfig?.TranslateText(translator);
		TbSkillConfig?.TranslateText(translator);
		TbTechConfig?.TranslateText(translator);
		TbAccessoryConfig?.TranslateText(translator);
		TbChatBoxConfig?.TranslateText(translator);
		TbCollectionConfig?.TranslateText(translator);
		TbGmCommandConfig?.TranslateText(translator);
		TbGmMainConfig?.TranslateText(translator);
		TbGmPetEffectConfig?.TranslateText(translator);
		TbGmHeaddressConfig?.TranslateText(translator);
		TbWarpConfig?.TranslateText(translator);
		TbWorldMapConfig?.TranslateText(translator);
		TbWorldMapInfoConfig?.TranslateText(translator);
		TbMapInfoConfig?.TranslateText(translator);
		TbMapDayNightConfig?.TranslateText(translator);
		TbNpcMirrorConfig?.TranslateText(translator);
		TbPefectPetMatConfig?.TranslateText(translator);
		TbPetMatConfig?.TranslateText(translator);
		TbSeConfig?.TranslateText(translator);
		TbBgmConfig?.TranslateText(translator);
		TbMissionCheckConfig?.TranslateText(translator);
		TbMissionInfoConfig?.TranslateText(translator);
		TbMissionMainConfig?.TranslateText(translator);
		TbMissionStepInfoConfig?.TranslateText(translator);
		TbRaceRelationshipConfig?.TranslateText(translator);
		TbNamePreConfig?.TranslateText(translator);
		TbNameMidConfig?.TranslateText(translator);
		TbNameEndConfig?.TranslateText(translator);
		TbHpMpPoolNoticeConfig?.TranslateText(translator);
		TbItemConfig?.TranslateText(translator);
		TbItemTypeConfig?.TranslateText(translator);
		TbItemResourceConfig?.TranslateText(translator);
		TbCurrencyTypeConfig?.TranslateText(translator);
		TbPetMutationHeloConfig?.TranslateText(translator);
		TbPetRandAttrRateConfig?.TranslateText(translator);
		TbFrameColorConfig?.TranslateText(translator);
		TbAnimatorMirrorConfig?.TranslateText(translator);
		TbChannelConfig?.TranslateText(translator);
		TbHaloConfig?.TranslateText(translator);
		TbRoadLampConfig?.TranslateText(translator);
		TbAnimationOffectConfig?.TranslateText(translator);
		TbTitleBackgroundWidthConfig?.TranslateText(translator);
		TbMapBgmConfig?.TranslateText(translator);
		TbBeStrongerMainConfig?.TranslateText(translator);
		TbBeStrongerSubConfig?.TranslateText(translator);
		TbWindowsTipsConfig?.TranslateText(translator);
		TbBeStrongerConfig?.TranslateText(translator);
		TbStrategyMainConfig?.TranslateText(translator);
		TbStrategySubConfig?.TranslateText(translator);
		TbTrustBaseConfig?.TranslateText(translator);
		TbTrustRandItemConfig?.TranslateText(translator);
		TbTrustRandPetConfig?.TranslateText(translator);
		TbTrustTaskNpcConfig?.TranslateText(translator);
		TbGlobConfig?.TranslateText(translator);
		TbAreaBaseConfig?.TranslateText(translator);
		TbHeaddressFrameConfig?.TranslateText(translator);
		TbModelChangeFrameConfig?.TranslateText(translator);
		TbRidePetSkinConfig?.TranslateText(translator);
		TbRoleHaloConfig?.TranslateText(translator);
		TbRoleBankBaseConfig?.TranslateText(translator);
		TbRoleBankNpcListConfig?.TranslateText(translator);
		TbAccountBankBaseConfig?.TranslateText(translator);
		TbPetBookConfig?.TranslateText(translator);
		TbBattleWatchConfig?.TranslateText(translator);
		TbRecipeInfoDescConfig?.TranslateText(translator);
		TbRecipeBestItemConfig?.TranslateText(translator);
		TbCommEnemyConfig?.TranslateText(translator);
		TbEnemyTalkConfig?.TranslateText(translator);
		TbCommEnemyBaseConfig?.TranslateText(translator);
		TbEnemyGroupConfig?.TranslateText(translator);
		TbEnemyAIConfig?.TranslateText(translator);
		TbPetTypesNameConfig?.TranslateText(translator);
		TbCommTechConfig?.TranslateText(translator);
		TbCommSkillConfig?.TranslateText(translator);
		TbSkillExpConfig?.TranslateText(translator);
		TbSkillLvConfig?.TranslateText(translator);
		TbTechAreaConfig?.TranslateText(translator);
		TbJobsConfig?.TranslateText(translator);
		TbMsgConfig?.TranslateText(translator);
		TbNpcConfig?.TranslateText(translator);
		TbBossNpcConfig?.TranslateText(translator);
		TbLuaNpcConfig?.TranslateText(translator);
		TbShipHarborBaseConfig?.TranslateText(translator);
		TbHarborMapConfig?.TranslateText(translator);
		TbShipMapConfig?.TranslateText(translator);
		TbEncountConfig?.TranslateText(translator);
		TbDungeonEncountConfig?.TranslateText(translator);
		TbMapEffectConfig?.TranslateText(translator);
		TbDungeonConfig?.TranslateText(translator);
		TbNewMapSetConfig?.TranslateText(translator);
		TbTitleMapConfig?.TranslateText(translator);
		TbTitleGetsConfig?.TranslateText(translator);
		TbExpConfig?.TranslateText(translator);
		TbRechargeBaseConfig?.TranslateText(translator);
		TbRechargeConfig?.TranslateText(translator);
		TbRechargeShopConfig?.TranslateText(translator);
		TbPetskySonCountConfig?.TranslateText(translator);
		TbPetResetPriceConfig?.TranslateText(translator);
		TbPetResetBaseConfig?.TranslateText(translator);
		TbPetResetRateConfig?.TranslateText(translator);
		TbPetDamageConfig?.TranslateText(translator);
		TbPetAttributeBounsConfig?.TranslateText(translator);
		TbPetAdvAttrBaseConfig?.TranslateText(translator);
		TbPetAdvAttrAListConfig?.TranslateText(translator);
		TbPetAdvAttrAPoolConfig?.TranslateText(translator);
		TbPetPotentialBaseConfig?.TranslateText(translator);
		TbPetPotentialAttrConfig?.TranslateText(translator);
		TbVipCardConfig?.TranslateText(translator);
		TbAdvVipCardConfig?.TranslateText(translator);
		TbNew7DayScoreAwardConfig?.TranslateText(translator);
		TbNew7DayDayTaskInfoConfig?.TranslateText(translator);
		TbDailyActivityAwardConfig?.TranslateText(translator);
		TbDailyActivityTaskConfig?.TranslateText(translator);
		TbDailyActivityTaskTypeBaseConfig?.TranslateText(translator);
		TbCommonRewardConfig?.TranslateText(translator);
		TbDungeonEnterConfig?.TranslateText(translator);
		TbPetSacrificeBaseConfig?.TranslateText(translator);
		TbPetSoltRandPoolConfig?.TranslateText(translator);
		TbPetJKPoolListConfig?.TranslateText(translator);
		TbPetYKPoolListConfig?.TranslateText(translator);
		TbPetPKPoolListConfig?.TranslateText(translator);
		TbPetDrowPoolListConfig?.TranslateText(translator);
		TbFirstRechargeConfig?.TranslateText(translator);
		TbTotalRechargeBaseConfig?.TranslateText(translator);
		TbTotalRechargeConfig?.TranslateText(translator);
		TbInvestConfig?.TranslateText(translator);
		TbLayerBoxBaseConfig?.TranslateText(translator);
		TbLayerBoxLayerConfig?.TranslateText(translator);
		TbEasterEggBaseConfig?.TranslateText(translator);
		TbEasterEggLayerConfig?.TranslateText(translator);
		TbEasterEggShopConfig?.TranslateText(translator);
		TbFamilyExpandConfig?.TranslateText(translator);
		TbFamilyBaseConfig?.TranslateText(translator);
		TbFamilyLevelConfig?.TranslateText(translator);
		TbFamilyTrialPublicConfig?.TranslateText(translator);
		TbFamilyTrialMemberConfig?.TranslateText(translator);
		TbFamilyBrawlConfig?.TranslateText(translator);
		TbFamilyTrialBossConfig?.TranslateText(translator);
		TbFruityBoxBaseConfig?.TranslateText(translator);
		TbFruityBoxFruityConfig?.TranslateText(translator);
		TbFruityBoxLuckyConfig?.TranslateText(translator);
		TbFruityBoxLayoutConfig?.TranslateText(translator);
		TbFruityBoxShopConfig?.TranslateText(translator);
		TbGemBaseConfig?.TranslateText(translator);
		TbGemLvIdsConfig?.TranslateText(translator);
		TbGemCostConfig?.TranslateText(translator);
		TbMagicDamageBaseConfig?.TranslateText(translator);
		TbMagicDamageCalConfig?.TranslateText(translator);
		TbApexBaseConfig?.TranslateText(translator);
		TbApexWeekRankConfig?.TranslateText(translator);
		TbApexSeadRankConfig?.TranslateText(translator);
		TbApexShopConfig?.TranslateText(translator);
		TbCivilianBaseConfig?.TranslateText(translator);
		TbCivilianWeekRankConfig?.TranslateText(translator);
		TbCivilianSeadRankConfig?.TranslateText(translator);
		TbCivilianShopConfig?.TranslateText(translator);
		TbCivilianPetLimitConfig?.TranslateText(translator);
		TbShareBaseConfig?.TranslateText(translator);
		TbShareRankConfig?.TranslateText(translator);
		TbFlashSaleConfig?.TranslateText(translator);
		TbFlashLimitConfig?.TranslateText(translator);
		TbFlashBaseConfig?.TranslateText(translator);
		TbPetBondListConfig?.TranslateText(translator);
		TbDrawBoxWishBaseConfig?.TranslateText(translator);
		TbDrawBoxWishTinyPoolConfig?.TranslateText(translator);
		TbDrawBoxWishHopePoolConfig?.TranslateText(translator);
		TbDrawBoxWishKeyPoolConfig?.TranslateText(translator);
		TbDrawBoxWishgoldPoolConfig?.TranslateText(translator);
		TbDrawBoxWishRedeemMartConfig?.TranslateText(translator);
		TbDrawBoxWishDiffCostBaseConfig?.TranslateText(translator);
		TbDrawBoxWishDiffCostTinyPoolConfig?.TranslateText(translator);
		TbDrawBoxWishDiffCostHopePoolConfig?.TranslateText(translator);
		TbDrawBoxWishDiffCostKeyPoolConfig?.TranslateText(translator);
		TbDrawBoxWishDiffCostgoldPoolConfig?.TranslateText(translator);
		TbDrawBoxWishDiffCostRedeemMartConfig?.TranslateText(translator);
		TbFiveCharConfig?.TranslateText(translator);
		TbFiveCharTinyPoolConfig?.TranslateText(translator);
		TbFiveCharHopePoolConfig?.TranslateText(translator);
		TbFiveCharKeyPoolConfig?.TranslateText(translator);
		TbLegacyOfTheLostBaseConfig?.TranslateText(translator);
		TbLegacyOfTheLostRankConfig?.TranslateText(translator);
		TbLegacyOfTheLostPoolConfig?.TranslateText(translator);
		TbLegacyOfTheLostRandConfig?.TranslateText(translator);
		TbShovelForTreasureBaseConfig?.TranslateText(translator);
		TbShovelForTreasureTreasureConfig?.TranslateText(translator);
		TbTradeTypeConfig?.TranslateText(translator);
		TbTradeSubTypeConfig?.TranslateText(translator);
		TbTradeItemWhiteListConfig?.TranslateText(translator);
		TbTradePetWhiteListConfig?.TranslateText(translator);
		TbTradeStreetBaseConfig?.TranslateText(translator);
		TbTradeStreetImageConfig?.TranslateText(translator);
		TbTradeStreetNoStallsConfig?.TranslateText(translator);
		TbCommonConfig?.TranslateText(translator);
		TbLuckRocketsBaseConfig?.TranslateText(translator);
		TbLuckRocketsPoolConfig?.TranslateText(translator);
		TbAnimChangeColor?.TranslateText(translator);
		TbAcousticConfig?.TranslateText(translator);
		TbAnimSeConfig?.TranslateText(translator);
		TbBattleProcBaseConfig?.TranslateText(translator);
		TbBattleProcDropConfig?.TranslateText(translator);
		TbEquipForceBaseConfig?.TranslateText(translator);
		TbEquipForceLimitConfig?.TranslateText(translator);
		TbEquipForceCostConfig?.TranslateText(translator);
		TbEquipForceAttrRandConfig?.TranslateText(translator);
		TbEquipForceAttrPoolConfig?.TranslateText(translator);
		TbTeamMapWhiteConfig?.TranslateText(translator);
		TbTeamMapBlackConfig?.TranslateText(translator);
		TbTeamMapSafeConfig?.TranslateText(translator);
		TbFamilyBattleBaseConfig?.TranslateText(translator);
		TbFamilyBattleNewBaseConfig?.TranslateText(translator);
		TbFamilyBattleLandsListConfig?.TranslateText(translator);
		TbFamilyBattleTimerListConfig?.TranslateText(translator);
		TbFamilyBattleTalkListConfig?.TranslateText(translator);
		TbBlindBoxBaseConfig?.TranslateText(translator);
		TbBlindBoxPoolConfig?.TranslateText(translator);
		TbPetRideConfig?.TranslateText(translator);
		TbPrayBaseConfig?.TranslateText(translator);
		TbPrayLevelConfig?.TranslateText(translator);
		TbPrayCostConfig?.TranslateText(translator);
		TbPrayLevelupCostConfig?.TranslateText(translator);
		TbPrayPointConfig?.TranslateText(translator);
		TbPrayBonusConfig?.TranslateText(translator);
		TbMonsterTowerBaseConfig?.TranslateText(translator);
		TbMonsterTowerGoldRewardConfig?.TranslateText(translator);
		TbMonsterTowerCrystalRewardConfig?.TranslateText(translator);
		TbMonsterTowerMonsterConfig?.TranslateText(translator);
		TbMonsterTowerAttrCycleConfig?.TranslateText(translator);
		TbMonsterTowerPetAttrConfig?.TranslateText(translator);
		TbGameServerTypeConfig?.TranslateText(translator);
		TbRaidFloorConfig?.TranslateText(translator);
		TbFamilyCommunityLevelConfig?.TranslateText(translator);
		TbFamilyBankLevelConfig?.TranslateText(translator);
		TbFamilyTrainLevelConfig?.TranslateText(translator);
		TbFamilyInstituteLevelConfig?.TranslateText(translator);
		TbFamilyDonateExpAwardConfig?.TranslateText(translator);
		TbFamilyExperienceConfig?.TranslateText(translator);
		TbFamilyTechConfig?.TranslateText(translator);
		TbFamilyTaskConfig?.TranslateText(translator);
		TbFamilyActivityConfig?.TranslateText(translator);
		TbFamilyBossConfig?.TranslateText(translator);
		TbModelFlurryPkConfig?.TranslateText(translator);
		TbHpPoolItemConfig?.TranslateText(translator);
		TbFpPoolItemConfig?.TranslateText(translator);
		TbOfflineTradeConfig?.TranslateText(translator);
		TbChoosePetConfig?.TranslateText(translator);
		TbAutoBattleNavigationConfig?.TranslateText(translator);
		TbFlurryPkBaseConfig?.TranslateText(translator);
		TbFlurryPkTalkMapConfig?.TranslateText(translator);
		TbFlurryPkTimerListConfig?.TranslateText(translator);
		TbFlurryPkRankListConfig?.TranslateText(translator);
		TbBaseBetaTestBossBattle?.TranslateText(translator);
		TbBossBetaTestBossBattle?.TranslateText(translator);
		TbBattleBetaTestBossBattle?.TranslateText(translator);
		TbJobsAncestryConfig?.TranslateText(translator);
		TbGenBoxRateConfig?.TranslateText(translator);
		TbCollectActivityCardAwardConfig?.TranslateText(translator);
		// Last table in the list. A new table needs a field, an accessor, a call here and a line
		// in destroyTable; otherwise translation would skip it, or Reset and OnDestroy would keep
		// it cached.
		TbCollectActivityCardOtherAwardConfig?.TranslateText(translator);
		}
		/// <summary>
		/// 获取 Tb表-研习技能.TbStudySkillConfig配置
		/// </summary>
		public cfg.Skill.TbStudySkillConfig GetTbStudySkillConfig()
		{
		    // Cache check. Once a table is built it is returned as is, so loadConfigByte and the
		    // table constructor run at most once per table until destroyTable clears the field.
		    if (TbStudySkillConfig != null)
		    {
		        return TbStudySkillConfig;
		    }

		    // The key is the lowercased namespace and class name joined by an underscore, here
		    // skill_tbstudyskillconfig. In direct-read mode loadConfigByte appends .bytes and
		    // looks in directReadPathRoot; in bundle mode it uses the key as the asset name.
		    var buffer = loadConfigByte("skill_tbstudyskillconfig");
		    // A null buffer is not cached: the field stays null, so every later call tries the
		    // load again and logs the missing file or asset again.
		    if (buffer==null) return null;

		    // The table type parses the whole ByteBuf in its constructor. The result is stored
		    // before it is returned, so the next call is served from the field.
		    TbStudySkillConfig = new cfg.Skill.TbStudySkillConfig(buffer);
		    return TbStudySkillConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-技能.TbSkillConfig配置
		/// </summary>
		public cfg.Skill.TbSkillConfig GetTbSkillConfig()
		{
		    if (TbSkillConfig != null)
		    {
		        return TbSkillConfig;
		    }

		    // Key skill_tbskillconfig. With the advanced version and direct read, the file is
		    // FileUtil.DataPath + /ExcelGeneral/skill_tbskillconfig.bytes.
		    var buffer = loadConfigByte("skill_tbskillconfig");
		    if (buffer==null) return null;

		    TbSkillConfig = new cfg.Skill.TbSkillConfig(buffer);
		    return TbSkillConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-科技.TbTechConfig配置
		/// </summary>
		public cfg.Skill.TbTechConfig GetTbTechConfig()
		{
		    if (TbTechConfig != null)
		    {
		        return TbTechConfig;
		    }

		    // skill_tbtechconfig. In bundle mode the TextAsset is looked up by this bare name,
		    // with no folder and no extension.
		    var buffer = loadConfigByte("skill_tbtechconfig");
		    if (buffer==null) return null;

		    TbTechConfig = new cfg.Skill.TbTechConfig(buffer);
		    return TbTechConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-坐骑装饰.TbAccessoryConfig配置
		/// </summary>
		public cfg.Acessory.TbAccessoryConfig GetTbAccessoryConfig()
		{
		    if (TbAccessoryConfig != null)
		    {
		        return TbAccessoryConfig;
		    }

		    // The key prefix acessory_ follows the namespace exactly as spelled. A file or asset
		    // named with a different spelling would not be found and the accessor would return
		    // null.
		    var buffer = loadConfigByte("acessory_tbaccessoryconfig");
		    if (buffer==null) return null;

		    TbAccessoryConfig = new cfg.Acessory.TbAccessoryConfig(buffer);
		    return TbAccessoryConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-聊天框配置表.TbChatBoxConfig配置
		/// </summary>
		public cfg.Chat.TbChatBoxConfig GetTbChatBoxConfig()
		{
		    if (TbChatBoxConfig != null)
		    {
		        return TbChatBoxConfig;
		    }

		    // chat_tbchatboxconfig. Without the advanced version the direct-read file is looked
		    // for under /ExcelGeneral_L instead, so both table sets need their own copy of every
		    // file.
		    var buffer = loadConfigByte("chat_tbchatboxconfig");
		    if (buffer==null) return null;

		    TbChatBoxConfig = new cfg.Chat.TbChatBoxConfig(buffer);
		    return TbChatBoxConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-图鉴配置.TbCollectionConfig配置
		/// </summary>
		public cfg.Collection.TbCollectionConfig GetTbCollectionConfig()
		{
		    if (TbCollectionConfig != null)
		    {
		        return TbCollectionConfig;
		    }

		    // collection_tbcollectionconfig. A missing file in direct-read mode logs "Can't find
		    // config file" with the full path and makes this accessor return null.
		    var buffer = loadConfigByte("collection_tbcollectionconfig");
		    if (buffer==null) return null;

		    TbCollectionConfig = new cfg.Collection.TbCollectionConfig(buffer);
		    return TbCollectionConfig;
		}
		
		/// <summary>
		/// 获取 G表-GM抬头.TbGmCommandConfig配置
		/// </summary>
		public cfg.Gm.TbGmCommandConfig GetTbGmCommandConfig()
		{
		    if (TbGmCommandConfig != null)
		    {
		        return TbGmCommandConfig;
		    }

		    // First of four tables with the gm_ prefix. Each is loaded on its own, so loading the
		    // command table does not load the main menu table.
		    var buffer = loadConfigByte("gm_tbgmcommandconfig");
		    if (buffer==null) return null;

		    TbGmCommandConfig = new cfg.Gm.TbGmCommandConfig(buffer);
		    return TbGmCommandConfig;
		}
		
		/// <summary>
		/// 获取 G表-GM主菜单.TbGmMainConfig配置
		/// </summary>
		public cfg.Gm.TbGmMainConfig GetTbGmMainConfig()
		{
		    if (TbGmMainConfig != null)
		    {
		        return TbGmMainConfig;
		    }

		    // gm_tbgmmainconfig. In bundle mode a missing asset logs the key together with "in
		    // Config AB", and the field stays null.
		    var buffer = loadConfigByte("gm_tbgmmainconfig");
		    if (buffer==null) return null;

		    TbGmMainConfig = new cfg.Gm.TbGmMainConfig(buffer);
		    return TbGmMainConfig;
		}
		
		/// <summary>
		/// 获取 G表-Gm宠物光效配置.TbGmPetEffectConfig配置
		/// </summary>
		public cfg.Gm.TbGmPetEffectConfig GetTbGmPetEffectConfig()
		{
		    if (TbGmPetEffectConfig != null)
		    {
		        return TbGmPetEffectConfig;
		    }

		    // gm_tbgmpeteffectconfig is read into memory in full before parsing: File.ReadAllBytes
		    // in direct mode, TextAsset.bytes in bundle mode.
		    var buffer = loadConfigByte("gm_tbgmpeteffectconfig");
		    if (buffer==null) return null;

		    TbGmPetEffectConfig = new cfg.Gm.TbGmPetEffectConfig(buffer);
		    return TbGmPetEffectConfig;
		}
		
		/// <summary>
		/// 获取 G表-GM头饰配置表.TbGmHeaddressConfig配置
		/// </summary>
		public cfg.Gm.TbGmHeaddressConfig GetTbGmHeaddressConfig()
		{
		    if (TbGmHeaddressConfig != null)
		    {
		        return TbGmHeaddressConfig;
		    }

		    // gm_tbgmheaddressconfig is a separate file from other_tbheaddressframeconfig;
		    // GetHeaddressFrameConfig reads the latter, not this one.
		    var buffer = loadConfigByte("gm_tbgmheaddressconfig");
		    if (buffer==null) return null;

		    TbGmHeaddressConfig = new cfg.Gm.TbGmHeaddressConfig(buffer);
		    return TbGmHeaddressConfig;
		}
		
		/// <summary>
		/// 获取 M表-传送点配置.TbWarpConfig配置
		/// </summary>
		public cfg.Map.TbWarpConfig GetTbWarpConfig()
		{
		    if (TbWarpConfig != null)
		    {
		        return TbWarpConfig;
		    }

		    // map_tbwarpconfig. The map_ prefix groups the cfg.Map tables, and the key must match
		    // the generated file or asset name letter for letter.
		    var buffer = loadConfigByte("map_tbwarpconfig");
		    if (buffer==null) return null;

		    TbWarpConfig = new cfg.Map.TbWarpConfig(buffer);
		    return TbWarpConfig;
		}
		
		/// <summary>
		/// 获取 M表-世界地图配置表.TbWorldMapConfig配置
		/// </summary>
		public cfg.Map.TbWorldMapConfig GetTbWorldMapConfig()
		{
		    if (TbWorldMapConfig != null)
		    {
		        return TbWorldMapConfig;
		    }

		    // map_tbworldmapconfig and map_tbworldmapinfoconfig are separate files, and neither
		    // accessor loads the other.
		    var buffer = loadConfigByte("map_tbworldmapconfig");
		    if (buffer==null) return null;

		    TbWorldMapConfig = new cfg.Map.TbWorldMapConfig(buffer);
		    return TbWorldMapConfig;
		}
		
		/// <summary>
		/// 获取 M表-世界地图地点.TbWorldMapInfoConfig配置
		/// </summary>
		public cfg.Map.TbWorldMapInfoConfig GetTbWorldMapInfoConfig()
		{
		    if (TbWorldMapInfoConfig != null)
		    {
		        return TbWorldMapInfoConfig;
		    }

		    // map_tbworldmapinfoconfig. Every caller receives the same cached instance, so a
		    // change made through one reference is seen by later callers until destroyTable drops
		    // it.
		    var buffer = loadConfigByte("map_tbworldmapinfoconfig");
		    if (buffer==null) return null;

		    TbWorldMapInfoConfig = new cfg.Map.TbWorldMapInfoConfig(buffer);
		    return TbWorldMapInfoConfig;
		}
		
		/// <summary>
		/// 获取 M表-地图配置表.TbMapInfoConfig配置
		/// </summary>
		public cfg.Map.TbMapInfoConfig GetTbMapInfoConfig()
		{
		    if (TbMapInfoConfig != null)
		    {
		        return TbMapInfoConfig;
		    }

		    // map_tbmapinfoconfig. Nothing in this accessor throws when the table is absent, so
		    // callers have to check for null.
		    var buffer = loadConfigByte("map_tbmapinfoconfig");
		    if (buffer==null) return null;

		    TbMapInfoConfig = new cfg.Map.TbMapInfoConfig(buffer);
		    return TbMapInfoConfig;
		}
		
		/// <summary>
		/// 获取 M表-地图的昼夜表.TbMapDayNightConfig配置
		/// </summary>
		public cfg.Map.TbMapDayNightConfig GetTbMapDayNightConfig()
		{
		    if (TbMapDayNightConfig != null)
		    {
		        return TbMapDayNightConfig;
		    }

		    // map_tbmapdaynightconfig, resolved to ExcelGeneral/map_tbmapdaynightconfig.bytes or
		    // ExcelGeneral_L/map_tbmapdaynightconfig.bytes under DataPath in direct-read mode.
		    var buffer = loadConfigByte("map_tbmapdaynightconfig");
		    if (buffer==null) return null;

		    TbMapDayNightConfig = new cfg.Map.TbMapDayNightConfig(buffer);
		    return TbMapDayNightConfig;
		}
		
		/// <summary>
		/// 获取 N表-NPC镜像.TbNpcMirrorConfig配置
		/// </summary>
		public cfg.Npc.TbNpcMirrorConfig GetTbNpcMirrorConfig()
		{
		    if (TbNpcMirrorConfig != null)
		    {
		        return TbNpcMirrorConfig;
		    }

		    // npc_tbnpcmirrorconfig, the first of several cfg.Npc tables that share the npc_
		    // prefix.
		    var buffer = loadConfigByte("npc_tbnpcmirrorconfig");
		    if (buffer==null) return null;

		    TbNpcMirrorConfig = new cfg.Npc.TbNpcMirrorConfig(buffer);
		    return TbNpcMirrorConfig;
		}
		
		/// <summary>
		/// 获取 P表-完美刻印.TbPefectPetMatConfig配置
		/// </summary>
		public cfg.Pet.TbPefectPetMatConfig GetTbPefectPetMatConfig()
		{
		    if (TbPefectPetMatConfig != null)
		    {
		        return TbPefectPetMatConfig;
		    }

		    // pet_tbpefectpetmatconfig. The key reproduces the type name TbPefectPetMatConfig as
		    // it stands, lowercased.
		    var buffer = loadConfigByte("pet_tbpefectpetmatconfig");
		    if (buffer==null) return null;

		    TbPefectPetMatConfig = new cfg.Pet.TbPefectPetMatConfig(buffer);
		    return TbPefectPetMatConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物刻印.TbPetMatConfig配置
		/// </summary>
		public cfg.Pet.TbPetMatConfig GetTbPetMatConfig()
		{
		    if (TbPetMatConfig != null)
		    {
		        return TbPetMatConfig;
		    }

		    // pet_tbpetmatconfig. This and pet_tbpefectpetmatconfig above are two separate assets
		    // with separate cache fields.
		    var buffer = loadConfigByte("pet_tbpetmatconfig");
		    if (buffer==null) return null;

		    TbPetMatConfig = new cfg.Pet.TbPetMatConfig(buffer);
		    return TbPetMatConfig;
		}
		
		/// <summary>
		/// 获取 表-特效配置表.TbSeConfig配置
		/// </summary>
		public cfg.Actor.TbSeConfig GetTbSeConfig()
		{
		    if (TbSeConfig != null)
		    {
		        return TbSeConfig;
		    }

		    // actor_tbseconfig. The Actor namespace gives the prefix, and the rest of the key is
		    // the class name, lowercased.
		    var buffer = loadConfigByte("actor_tbseconfig");
		    if (buffer==null) return null;

		    TbSeConfig = new cfg.Actor.TbSeConfig(buffer);
		    return TbSeConfig;
		}
		
		/// <summary>
		/// 获取 表-背景音.TbBgmConfig配置
		/// </summary>
		public cfg.Actor.TbBgmConfig GetTbBgmConfig()
		{
		    if (TbBgmConfig != null)
		    {
		        return TbBgmConfig;
		    }

		    // actor_tbbgmconfig. The per-map music table is loaded separately by GetTbMapBgmConfig
		    // under actor_tbmapbgmconfig.
		    var buffer = loadConfigByte("actor_tbbgmconfig");
		    if (buffer==null) return null;

		    TbBgmConfig = new cfg.Actor.TbBgmConfig(buffer);
		    return TbBgmConfig;
		}
		
		/// <summary>
		/// 获取 R表-null.TbMissionCheckConfig配置
		/// </summary>
		public cfg.Task.TbMissionCheckConfig GetTbMissionCheckConfig()
		{
		    if (TbMissionCheckConfig != null)
		    {
		        return TbMissionCheckConfig;
		    }

		    // First of four cfg.Task tables, keyed task_; each has its own field and load.
		    var buffer = loadConfigByte("task_tbmissioncheckconfig");
		    if (buffer==null) return null;

		    TbMissionCheckConfig = new cfg.Task.TbMissionCheckConfig(buffer);
		    return TbMissionCheckConfig;
		}
		
		/// <summary>
		/// 获取 R表-null.TbMissionInfoConfig配置
		/// </summary>
		public cfg.Task.TbMissionInfoConfig GetTbMissionInfoConfig()
		{
		    if (TbMissionInfoConfig != null)
		    {
		        return TbMissionInfoConfig;
		    }

		    // task_tbmissioninfoconfig. In direct-read mode errors from ReadAllBytes on an
		    // existing file are not caught here and reach the caller.
		    var buffer = loadConfigByte("task_tbmissioninfoconfig");
		    if (buffer==null) return null;

		    TbMissionInfoConfig = new cfg.Task.TbMissionInfoConfig(buffer);
		    return TbMissionInfoConfig;
		}
		
		/// <summary>
		/// 获取 R表-null.TbMissionMainConfig配置
		/// </summary>
		public cfg.Task.TbMissionMainConfig GetTbMissionMainConfig()
		{
		    if (TbMissionMainConfig != null)
		    {
		        return TbMissionMainConfig;
		    }

		    // task_tbmissionmainconfig. A null result here is retried on every call, so a missing
		    // asset logs once per call.
		    var buffer = loadConfigByte("task_tbmissionmainconfig");
		    if (buffer==null) return null;

		    TbMissionMainConfig = new cfg.Task.TbMissionMainConfig(buffer);
		    return TbMissionMainConfig;
		}
		
		/// <summary>
		/// 获取 R表-null.TbMissionStepInfoConfig配置
		/// </summary>
		public cfg.Task.TbMissionStepInfoConfig GetTbMissionStepInfoConfig()
		{
		    if (TbMissionStepInfoConfig != null)
		    {
		        return TbMissionStepInfoConfig;
		    }

		    // task_tbmissionstepinfoconfig. Its bytes are read only on the first successful call
		    // after startup or after a Reset.
		    var buffer = loadConfigByte("task_tbmissionstepinfoconfig");
		    if (buffer==null) return null;

		    TbMissionStepInfoConfig = new cfg.Task.TbMissionStepInfoConfig(buffer);
		    return TbMissionStepInfoConfig;
		}
		
		/// <summary>
		/// 获取 P表-亲密度加成表.TbRaceRelationshipConfig配置
		/// </summary>
		public cfg.Pet.TbRaceRelationshipConfig GetTbRaceRelationshipConfig()
		{
		    if (TbRaceRelationshipConfig != null)
		    {
		        return TbRaceRelationshipConfig;
		    }

		    // pet_tbracerelationshipconfig. The pet_ prefix comes from cfg.Pet, whatever group
		    // letter the summary shows.
		    var buffer = loadConfigByte("pet_tbracerelationshipconfig");
		    if (buffer==null) return null;

		    TbRaceRelationshipConfig = new cfg.Pet.TbRaceRelationshipConfig(buffer);
		    return TbRaceRelationshipConfig;
		}
		
		/// <summary>
		/// 获取 P表-玩家命名表.TbNamePreConfig配置
		/// </summary>
		public cfg.Player.TbNamePreConfig GetTbNamePreConfig()
		{
		    if (TbNamePreConfig != null)
		    {
		        return TbNamePreConfig;
		    }

		    // First of three player name tables: player_tbnamepreconfig, player_tbnamemidconfig
		    // and player_tbnameendconfig are loaded independently.
		    var buffer = loadConfigByte("player_tbnamepreconfig");
		    if (buffer==null) return null;

		    TbNamePreConfig = new cfg.Player.TbNamePreConfig(buffer);
		    return TbNamePreConfig;
		}
		
		/// <summary>
		/// 获取 P表-玩家命名表.TbNameMidConfig配置
		/// </summary>
		public cfg.Player.TbNameMidConfig GetTbNameMidConfig()
		{
		    if (TbNameMidConfig != null)
		    {
		        return TbNameMidConfig;
		    }

		    // player_tbnamemidconfig. Code that needs all three name parts has to call the three
		    // accessors and check each result for null.
		    var buffer = loadConfigByte("player_tbnamemidconfig");
		    if (buffer==null) return null;

		    TbNameMidConfig = new cfg.Player.TbNameMidConfig(buffer);
		    return TbNameMidConfig;
		}
		
		/// <summary>
		/// 获取 P表-玩家命名表.TbNameEndConfig配置
		/// </summary>
		public cfg.Player.TbNameEndConfig GetTbNameEndConfig()
		{
		    if (TbNameEndConfig != null)
		    {
		        return TbNameEndConfig;
		    }

		    // player_tbnameendconfig. With the light version and direct read, the file is DataPath
		    // + /ExcelGeneral_L/player_tbnameendconfig.bytes.
		    var buffer = loadConfigByte("player_tbnameendconfig");
		    if (buffer==null) return null;

		    TbNameEndConfig = new cfg.Player.TbNameEndConfig(buffer);
		    return TbNameEndConfig;
		}
		
		/// <summary>
		/// 获取 表-HpMpPoolNotice配置.TbHpMpPoolNoticeConfig配置
		/// </summary>
		public cfg.HpMpPool.TbHpMpPoolNoticeConfig GetTbHpMpPoolNoticeConfig()
		{
		    if (TbHpMpPoolNoticeConfig != null)
		    {
		        return TbHpMpPoolNoticeConfig;
		    }

		    // hpmppool_tbhpmppoolnoticeconfig. The namespace HpMpPool lowercases to hpmppool,
		    // which gives the doubled-looking prefix.
		    var buffer = loadConfigByte("hpmppool_tbhpmppoolnoticeconfig");
		    if (buffer==null) return null;

		    TbHpMpPoolNoticeConfig = new cfg.HpMpPool.TbHpMpPoolNoticeConfig(buffer);
		    return TbHpMpPoolNoticeConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-物品.TbItemConfig配置
		/// </summary>
		public cfg.Item.TbItemConfig GetTbItemConfig()
		{
		    if (TbItemConfig != null)
		    {
		        return TbItemConfig;
		    }

		    // item_tbitemconfig. The item, item type and item resource tables are three separate
		    // assets and caches.
		    var buffer = loadConfigByte("item_tbitemconfig");
		    if (buffer==null) return null;

		    TbItemConfig = new cfg.Item.TbItemConfig(buffer);
		    return TbItemConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-物品类型.TbItemTypeConfig配置
		/// </summary>
		public cfg.Item.TbItemTypeConfig GetTbItemTypeConfig()
		{
		    if (TbItemTypeConfig != null)
		    {
		        return TbItemTypeConfig;
		    }

		    // item_tbitemtypeconfig. Loading it does not load item_tbitemconfig; each accessor
		    // reads only its own key.
		    var buffer = loadConfigByte("item_tbitemtypeconfig");
		    if (buffer==null) return null;

		    TbItemTypeConfig = new cfg.Item.TbItemTypeConfig(buffer);
		    return TbItemTypeConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-物品资源.TbItemResourceConfig配置
		/// </summary>
		public cfg.Item.TbItemResourceConfig GetTbItemResourceConfig()
		{
		    if (TbItemResourceConfig != null)
		    {
		        return TbItemResourceConfig;
		    }

		    // item_tbitemresourceconfig. In bundle mode this name is looked up in the bundle named
		    // in OnInit and nowhere else.
		    var buffer = loadConfigByte("item_tbitemresourceconfig");
		    if (buffer==null) return null;

		    TbItemResourceConfig = new cfg.Item.TbItemResourceConfig(buffer);
		    return TbItemResourceConfig;
		}
		
		/// <summary>
		/// 获取 表-货币类型.TbCurrencyTypeConfig配置
		/// </summary>
		public cfg.Currency.TbCurrencyTypeConfig GetTbCurrencyTypeConfig()
		{
		    if (TbCurrencyTypeConfig != null)
		    {
		        return TbCurrencyTypeConfig;
		    }

		    // currency_tbcurrencytypeconfig, the only table in the cfg.Currency namespace in this
		    // list.
		    var buffer = loadConfigByte("currency_tbcurrencytypeconfig");
		    if (buffer==null) return null;

		    TbCurrencyTypeConfig = new cfg.Currency.TbCurrencyTypeConfig(buffer);
		    return TbCurrencyTypeConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物装备表.TbPetMutationHeloConfig配置
		/// </summary>
		public cfg.Pet.TbPetMutationHeloConfig GetTbPetMutationHeloConfig()
		{
		    if (TbPetMutationHeloConfig != null)
		    {
		        return TbPetMutationHeloConfig;
		    }

		    // pet_tbpetmutationheloconfig. The key follows the class name TbPetMutationHeloConfig,
		    // lowercased.
		    var buffer = loadConfigByte("pet_tbpetmutationheloconfig");
		    if (buffer==null) return null;

		    //宠物装备来源
		    
		    TbPetMutationHeloConfig = new cfg.Pet.TbPetMutationHeloConfig(buffer);
		    return TbPetMutationHeloConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物变异属性.TbPetRandAttrRateConfig配置
		/// </summary>
		public cfg.Pet.TbPetRandAttrRateConfig GetTbPetRandAttrRateConfig()
		{
		    if (TbPetRandAttrRateConfig != null)
		    {
		        return TbPetRandAttrRateConfig;
		    }

		    // pet_tbpetrandattrrateconfig. As with every accessor, a failed load leaves the field
		    // null and returns null without throwing.
		    var buffer = loadConfigByte("pet_tbpetrandattrrateconfig");
		    if (buffer==null) return null;

		    TbPetRandAttrRateConfig = new cfg.Pet.TbPetRandAttrRateConfig(buffer);
		    return TbPetRandAttrRateConfig;
		}
		
		/// <summary>
		/// 获取 O表-等级框颜色配置表.TbFrameColorConfig配置
		/// </summary>
		public cfg.Other.TbFrameColorConfig GetTbFrameColorConfig()
		{
		    if (TbFrameColorConfig != null)
		    {
		        return TbFrameColorConfig;
		    }

		    // other_tbframecolorconfig. Many unrelated tables share the cfg.Other namespace and
		    // therefore the other_ prefix.
		    var buffer = loadConfigByte("other_tbframecolorconfig");
		    if (buffer==null) return null;

		    TbFrameColorConfig = new cfg.Other.TbFrameColorConfig(buffer);
		    return TbFrameColorConfig;
		}
		
		/// <summary>
		/// 获取 O表-各种状态配置.TbAnimatorMirrorConfig配置
		/// </summary>
		public cfg.Other.TbAnimatorMirrorConfig GetTbAnimatorMirrorConfig()
		{
		    if (TbAnimatorMirrorConfig != null)
		    {
		        return TbAnimatorMirrorConfig;
		    }

		    // other_tbanimatormirrorconfig. In direct-read mode it comes from the same directory
		    // as every other table.
		    var buffer = loadConfigByte("other_tbanimatormirrorconfig");
		    if (buffer==null) return null;

		    TbAnimatorMirrorConfig = new cfg.Other.TbAnimatorMirrorConfig(buffer);
		    return TbAnimatorMirrorConfig;
		}
		
		/// <summary>
		/// 获取 O表-频道表.TbChannelConfig配置
		/// </summary>
		public cfg.Other.TbChannelConfig GetTbChannelConfig()
		{
		    if (TbChannelConfig != null)
		    {
		        return TbChannelConfig;
		    }

		    // other_tbchannelconfig. With the advanced version the bundle name used here comes
		    // from an MD5 of a fixed string, computed once in OnInit.
		    var buffer = loadConfigByte("other_tbchannelconfig");
		    if (buffer==null) return null;

		    TbChannelConfig = new cfg.Other.TbChannelConfig(buffer);
		    return TbChannelConfig;
		}
		
		/// <summary>
		/// 获取 O表-头饰光环特效配置表.TbHaloConfig配置
		/// </summary>
		public cfg.Other.TbHaloConfig GetTbHaloConfig()
		{
		    if (TbHaloConfig != null)
		    {
		        return TbHaloConfig;
		    }

		    // other_tbhaloconfig. The role halo table is a separate asset, other_tbrolehaloconfig.
		    var buffer = loadConfigByte("other_tbhaloconfig");
		    if (buffer==null) return null;

		    TbHaloConfig = new cfg.Other.TbHaloConfig(buffer);
		    return TbHaloConfig;
		}
		
		/// <summary>
		/// 获取 O表-路灯配置.TbRoadLampConfig配置
		/// </summary>
		public cfg.Other.TbRoadLampConfig GetTbRoadLampConfig()
		{
		    if (TbRoadLampConfig != null)
		    {
		        return TbRoadLampConfig;
		    }

		    // other_tbroadlampconfig. Its bytes are copied into a new ByteBuf each time the load
		    // runs, which happens again after every Reset.
		    var buffer = loadConfigByte("other_tbroadlampconfig");
		    if (buffer==null) return null;

		    TbRoadLampConfig = new cfg.Other.TbRoadLampConfig(buffer);
		    return TbRoadLampConfig;
		}
		
		/// <summary>
		/// 获取 O表-动画资源偏移配置表.TbAnimationOffectConfig配置
		/// </summary>
		public cfg.Other.TbAnimationOffectConfig GetTbAnimationOffectConfig()
		{
		    if (TbAnimationOffectConfig != null)
		    {
		        return TbAnimationOffectConfig;
		    }

		    // other_tbanimationoffectconfig. The key keeps the class name's spelling, Offect.
		    var buffer = loadConfigByte("other_tbanimationoffectconfig");
		    if (buffer==null) return null;

		    TbAnimationOffectConfig = new cfg.Other.TbAnimationOffectConfig(buffer);
		    return TbAnimationOffectConfig;
		}
		
		/// <summary>
		/// 获取 T表-null.TbTitleBackgroundWidthConfig配置
		/// </summary>
		public cfg.Title.TbTitleBackgroundWidthConfig GetTbTitleBackgroundWidthConfig()
		{
		    if (TbTitleBackgroundWidthConfig != null)
		    {
		        return TbTitleBackgroundWidthConfig;
		    }

		    // title_tbtitlebackgroundwidthconfig, the first of the cfg.Title tables keyed with the
		    // title_ prefix.
		    var buffer = loadConfigByte("title_tbtitlebackgroundwidthconfig");
		    if (buffer==null) return null;

		    TbTitleBackgroundWidthConfig = new cfg.Title.TbTitleBackgroundWidthConfig(buffer);
		    return TbTitleBackgroundWidthConfig;
		}
		
		/// <summary>
		/// 获取 表-地图背景音配置.TbMapBgmConfig配置
		/// </summary>
		public cfg.Actor.TbMapBgmConfig GetTbMapBgmConfig()
		{
		    if (TbMapBgmConfig != null)
		    {
		        return TbMapBgmConfig;
		    }

		    // actor_tbmapbgmconfig. It lives in cfg.Actor next to the background music table, not
		    // in cfg.Map, so its prefix is actor_.
		    var buffer = loadConfigByte("actor_tbmapbgmconfig");
		    if (buffer==null) return null;

		    TbMapBgmConfig = new cfg.Actor.TbMapBgmConfig(buffer);
		    return TbMapBgmConfig;
		}
		
		/// <summary>
		/// 获取 O表-变强大类表.TbBeStrongerMainConfig配置
		/// </summary>
		public cfg.Other.TbBeStrongerMainConfig GetTbBeStrongerMainConfig()
		{
		    if (TbBeStrongerMainConfig != null)
		    {
		        return TbBeStrongerMainConfig;
		    }

		    // other_tbbestrongermainconfig. The main and sub category tables below are loaded
		    // separately.
		    var buffer = loadConfigByte("other_tbbestrongermainconfig");
		    if (buffer==null) return null;

		    TbBeStrongerMainConfig = new cfg.Other.TbBeStrongerMainConfig(buffer);
		    return TbBeStrongerMainConfig;
		}
		
		/// <summary>
		/// 获取 O表-变强小类表.TbBeStrongerSubConfig配置
		/// </summary>
		public cfg.Other.TbBeStrongerSubConfig GetTbBeStrongerSubConfig()
		{
		    if (TbBeStrongerSubConfig != null)
		    {
		        return TbBeStrongerSubConfig;
		    }

		    // other_tbbestrongersubconfig. Callers combining it with the main table must check
		    // both accessors for null.
		    var buffer = loadConfigByte("other_tbbestrongersubconfig");
		    if (buffer==null) return null;

		    TbBeStrongerSubConfig = new cfg.Other.TbBeStrongerSubConfig(buffer);
		    return TbBeStrongerSubConfig;
		}
		
		/// <summary>
		/// 获取 M表-窗口提示.TbWindowsTipsConfig配置
		/// </summary>
		public cfg.Message.TbWindowsTipsConfig GetTbWindowsTipsConfig()
		{
		    if (TbWindowsTipsConfig != null)
		    {
		        return TbWindowsTipsConfig;
		    }

		    // message_tbwindowstipsconfig, from cfg.Message. The message description table uses
		    // the same prefix under message_tbmsgconfig.
		    var buffer = loadConfigByte("message_tbwindowstipsconfig");
		    if (buffer==null) return null;

		    TbWindowsTipsConfig = new cfg.Message.TbWindowsTipsConfig(buffer);
		    return TbWindowsTipsConfig;
		}
		
		/// <summary>
		/// 获取 O表-变强之旅.TbBeStrongerConfig配置
		/// </summary>
		public cfg.Other.TbBeStrongerConfig GetTbBeStrongerConfig()
		{
		    if (TbBeStrongerConfig != null)
		    {
		        return TbBeStrongerConfig;
		    }

		    // other_tbbestrongerconfig, a third table separate from the main and sub tables above.
		    var buffer = loadConfigByte("other_tbbestrongerconfig");
		    if (buffer==null) return null;

		    TbBeStrongerConfig = new cfg.Other.TbBeStrongerConfig(buffer);
		    return TbBeStrongerConfig;
		}
		
		/// <summary>
		/// 获取 O表-攻略大类表.TbStrategyMainConfig配置
		/// </summary>
		public cfg.Other.TbStrategyMainConfig GetTbStrategyMainConfig()
		{
		    if (TbStrategyMainConfig != null)
		    {
		        return TbStrategyMainConfig;
		    }

		    // other_tbstrategymainconfig. It pairs with other_tbstrategysubconfig, which has its
		    // own cache field.
		    var buffer = loadConfigByte("other_tbstrategymainconfig");
		    if (buffer==null) return null;

		    TbStrategyMainConfig = new cfg.Other.TbStrategyMainConfig(buffer);
		    return TbStrategyMainConfig;
		}
		
		/// <summary>
		/// 获取 O表-攻略小类表.TbStrategySubConfig配置
		/// </summary>
		public cfg.Other.TbStrategySubConfig GetTbStrategySubConfig()
		{
		    if (TbStrategySubConfig != null)
		    {
		        return TbStrategySubConfig;
		    }

		    // other_tbstrategysubconfig. Loading it does not load the main strategy table.
		    var buffer = loadConfigByte("other_tbstrategysubconfig");
		    if (buffer==null) return null;

		    TbStrategySubConfig = new cfg.Other.TbStrategySubConfig(buffer);
		    return TbStrategySubConfig;
		}
		
		/// <summary>
		/// 获取 T表-托管配置表.TbTrustBaseConfig配置
		/// </summary>
		public cfg.Trust.TbTrustBaseConfig GetTbTrustBaseConfig()
		{
		    if (TbTrustBaseConfig != null)
		    {
		        return TbTrustBaseConfig;
		    }

		    // trust_tbtrustbaseconfig, the first of four cfg.Trust tables with the trust_ prefix.
		    var buffer = loadConfigByte("trust_tbtrustbaseconfig");
		    if (buffer==null) return null;

		    TbTrustBaseConfig = new cfg.Trust.TbTrustBaseConfig(buffer);
		    return TbTrustBaseConfig;
		}
		
		/// <summary>
		/// 获取 T表-托管随机物品配置表.TbTrustRandItemConfig配置
		/// </summary>
		public cfg.Trust.TbTrustRandItemConfig GetTbTrustRandItemConfig()
		{
		    if (TbTrustRandItemConfig != null)
		    {
		        return TbTrustRandItemConfig;
		    }

		    // trust_tbtrustranditemconfig. With direct read enabled, the file is read from
		    // DataPath + /ExcelGeneral/trust_tbtrustranditemconfig.bytes on the advanced version.
		    var buffer = loadConfigByte("trust_tbtrustranditemconfig");
		    if (buffer==null) return null;

		    TbTrustRandItemConfig = new cfg.Trust.TbTrustRandItemConfig(buffer);
		    return TbTrustRandItemConfig;
		}
		
		/// <summary>
		/// 获取 T表-托管随机宠物配置表.TbTrustRandPetConfig配置
		/// </summary>
		public cfg.Trust.TbTrustRandPetConfig GetTbTrustRandPetConfig()
		{
		    if (TbTrustRandPetConfig != null)
		    {
		        return TbTrustRandPetConfig;
		    }

		    // trust_tbtrustrandpetconfig. A missing file yields null here, while the other trust
		    // tables can still load.
		    var buffer = loadConfigByte("trust_tbtrustrandpetconfig");
		    if (buffer==null) return null;

		    TbTrustRandPetConfig = new cfg.Trust.TbTrustRandPetConfig(buffer);
		    return TbTrustRandPetConfig;
		}
		
		/// <summary>
		/// 获取 T表-托管任务Npc配置表.TbTrustTaskNpcConfig配置
		/// </summary>
		public cfg.Trust.TbTrustTaskNpcConfig GetTbTrustTaskNpcConfig()
		{
		    if (TbTrustTaskNpcConfig != null)
		    {
		        return TbTrustTaskNpcConfig;
		    }

		    // trust_tbtrusttasknpcconfig. Each trust table is cached on its own, so Reset drops
		    // all of them together through destroyTable.
		    var buffer = loadConfigByte("trust_tbtrusttasknpcconfig");
		    if (buffer==null) return null;

		    TbTrustTaskNpcConfig = new cfg.Trust.TbTrustTaskNpcConfig(buffer);
		    return TbTrustTaskNpcConfig;
		}
		
		/// <summary>
		/// 获取 O表-全局配置表.TbGlobConfig配置
		/// </summary>
		public cfg.Other.TbGlobConfig GetTbGlobConfig()
		{
		    if (TbGlobConfig != null)
		    {
		        return TbGlobConfig;
		    }

		    // other_tbglobconfig. Because of lazy loading, the first caller of this accessor
		    // triggers the read and parse.
		    var buffer = loadConfigByte("other_tbglobconfig");
		    if (buffer==null) return null;

		    //全局参数
		    
		    TbGlobConfig = new cfg.Other.TbGlobConfig(buffer);
		    return TbGlobConfig;
		}
		
		/// <summary>
		/// 获取 O表-大区配置表.TbAreaBaseConfig配置
		/// </summary>
		public cfg.Other.TbAreaBaseConfig GetTbAreaBaseConfig()
		{
		    if (TbAreaBaseConfig != null)
		    {
		        return TbAreaBaseConfig;
		    }

		    // other_tbareabaseconfig. In bundle mode, if the bundle itself failed to load, this
		    // returns null without logging the key.
		    var buffer = loadConfigByte("other_tbareabaseconfig");
		    if (buffer==null) return null;

		    TbAreaBaseConfig = new cfg.Other.TbAreaBaseConfig(buffer);
		    return TbAreaBaseConfig;
		}
		
		/// <summary>
		/// 获取 O表-头饰光效配置表.TbHeaddressFrameConfig配置
		/// </summary>
		public cfg.Other.TbHeaddressFrameConfig GetTbHeaddressFrameConfig()
		{
		    if (TbHeaddressFrameConfig != null)
		    {
		        return TbHeaddressFrameConfig;
		    }

		    // other_tbheaddressframeconfig. GetHeaddressFrameConfig calls this accessor once to
		    // build its Grano index from DataList.
		    var buffer = loadConfigByte("other_tbheaddressframeconfig");
		    if (buffer==null) return null;

		    TbHeaddressFrameConfig = new cfg.Other.TbHeaddressFrameConfig(buffer);
		    return TbHeaddressFrameConfig;
		}
		
		/// <summary>
		/// 获取 O表-形象变换包含的时装资源配置表.TbModelChangeFrameConfig配置
		/// </summary>
		public cfg.Other.TbModelChangeFrameConfig GetTbModelChangeFrameConfig()
		{
		    if (TbModelChangeFrameConfig != null)
		    {
		        return TbModelChangeFrameConfig;
		    }

		    // other_tbmodelchangeframeconfig. The parsed table is kept until destroyTable, so
		    // edits to the file after the first load are not seen before a Reset.
		    var buffer = loadConfigByte("other_tbmodelchangeframeconfig");
		    if (buffer==null) return null;

		    TbModelChangeFrameConfig = new cfg.Other.TbModelChangeFrameConfig(buffer);
		    return TbModelChangeFrameConfig;
		}
		
		/// <summary>
		/// 获取 O表-坐骑皮肤配置表.TbRidePetSkinConfig配置
		/// </summary>
		public cfg.Other.TbRidePetSkinConfig GetTbRidePetSkinConfig()
		{
		    if (TbRidePetSkinConfig != null)
		    {
		        return TbRidePetSkinConfig;
		    }

		    // other_tbridepetskinconfig. It is in cfg.Other, not cfg.Pet, so the prefix is other_.
		    var buffer = loadConfigByte("other_tbridepetskinconfig");
		    if (buffer==null) return null;

		    TbRidePetSkinConfig = new cfg.Other.TbRidePetSkinConfig(buffer);
		    return TbRidePetSkinConfig;
		}
		
		/// <summary>
		/// 获取 O表-人物光环特效配置表.TbRoleHaloConfig配置
		/// </summary>
		public cfg.Other.TbRoleHaloConfig GetTbRoleHaloConfig()
		{
		    if (TbRoleHaloConfig != null)
		    {
		        return TbRoleHaloConfig;
		    }

		    // other_tbrolehaloconfig. This and other_tbhaloconfig are separate assets with
		    // separate caches.
		    var buffer = loadConfigByte("other_tbrolehaloconfig");
		    if (buffer==null) return null;

		    TbRoleHaloConfig = new cfg.Other.TbRoleHaloConfig(buffer);
		    return TbRoleHaloConfig;
		}
		
		/// <summary>
		/// 获取 O表-个人银行配置表.TbRoleBankBaseConfig配置
		/// </summary>
		public cfg.Other.TbRoleBankBaseConfig GetTbRoleBankBaseConfig()
		{
		    if (TbRoleBankBaseConfig != null)
		    {
		        return TbRoleBankBaseConfig;
		    }

		    // other_tbrolebankbaseconfig. The NPC list below is a separate table read under its
		    // own key.
		    var buffer = loadConfigByte("other_tbrolebankbaseconfig");
		    if (buffer==null) return null;

		    TbRoleBankBaseConfig = new cfg.Other.TbRoleBankBaseConfig(buffer);
		    return TbRoleBankBaseConfig;
		}
		
		/// <summary>
		/// 获取 O表-个人银行开通银行地图列表配置表.TbRoleBankNpcListConfig配置
		/// </summary>
		public cfg.Other.TbRoleBankNpcListConfig GetTbRoleBankNpcListConfig()
		{
		    if (TbRoleBankNpcListConfig != null)
		    {
		        return TbRoleBankNpcListConfig;
		    }

		    // other_tbrolebanknpclistconfig, resolved in bundle mode as the asset name inside the
		    // config bundle.
		    var buffer = loadConfigByte("other_tbrolebanknpclistconfig");
		    if (buffer==null) return null;

		    TbRoleBankNpcListConfig = new cfg.Other.TbRoleBankNpcListConfig(buffer);
		    return TbRoleBankNpcListConfig;
		}
		
		/// <summary>
		/// 获取 O表-人物达到宠物银行配置表.TbAccountBankBaseConfig配置
		/// </summary>
		public cfg.Other.TbAccountBankBaseConfig GetTbAccountBankBaseConfig()
		{
		    if (TbAccountBankBaseConfig != null)
		    {
		        return TbAccountBankBaseConfig;
		    }

		    // other_tbaccountbankbaseconfig. It has its own field, and clearing it happens only
		    // through destroyTable.
		    var buffer = loadConfigByte("other_tbaccountbankbaseconfig");
		    if (buffer==null) return null;

		    TbAccountBankBaseConfig = new cfg.Other.TbAccountBankBaseConfig(buffer);
		    return TbAccountBankBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物图鉴数据表.TbPetBookConfig配置
		/// </summary>
		public cfg.Pet.TbPetBookConfig GetTbPetBookConfig()
		{
		    if (TbPetBookConfig != null)
		    {
		        return TbPetBookConfig;
		    }

		    // pet_tbpetbookconfig. Direct read looks for pet_tbpetbookconfig.bytes under the
		    // chosen ExcelGeneral or ExcelGeneral_L directory.
		    var buffer = loadConfigByte("pet_tbpetbookconfig");
		    if (buffer==null) return null;

		    TbPetBookConfig = new cfg.Pet.TbPetBookConfig(buffer);
		    return TbPetBookConfig;
		}
		
		/// <summary>
		/// 获取 B表-.TbBattleWatchConfig配置
		/// </summary>
		public cfg.Battle.TbBattleWatchConfig GetTbBattleWatchConfig()
		{
		    if (TbBattleWatchConfig != null)
		    {
		        return TbBattleWatchConfig;
		    }

		    // battle_tbbattlewatchconfig, from cfg.Battle. The battle tables share the battle_
		    // prefix.
		    var buffer = loadConfigByte("battle_tbbattlewatchconfig");
		    if (buffer==null) return null;

		    TbBattleWatchConfig = new cfg.Battle.TbBattleWatchConfig(buffer);
		    return TbBattleWatchConfig;
		}
		
		/// <summary>
		/// 获取 O表-烹饪配方信息配置表.TbRecipeInfoDescConfig配置
		/// </summary>
		public cfg.Other.TbRecipeInfoDescConfig GetTbRecipeInfoDescConfig()
		{
		    if (TbRecipeInfoDescConfig != null)
		    {
		        return TbRecipeInfoDescConfig;
		    }

		    // other_tbrecipeinfodescconfig. The best-item table below is read under its own key.
		    var buffer = loadConfigByte("other_tbrecipeinfodescconfig");
		    if (buffer==null) return null;

		    TbRecipeInfoDescConfig = new cfg.Other.TbRecipeInfoDescConfig(buffer);
		    return TbRecipeInfoDescConfig;
		}
		
		/// <summary>
		/// 获取 O表-烹饪最佳食材信息配置表.TbRecipeBestItemConfig配置
		/// </summary>
		public cfg.Other.TbRecipeBestItemConfig GetTbRecipeBestItemConfig()
		{
		    if (TbRecipeBestItemConfig != null)
		    {
		        return TbRecipeBestItemConfig;
		    }

		    // other_tbrecipebestitemconfig. Loading it does not load the recipe description table
		    // above.
		    var buffer = loadConfigByte("other_tbrecipebestitemconfig");
		    if (buffer==null) return null;

		    TbRecipeBestItemConfig = new cfg.Other.TbRecipeBestItemConfig(buffer);
		    return TbRecipeBestItemConfig;
		}
		
		/// <summary>
		/// 获取 P表-同场景敌人数据表.TbCommEnemyConfig配置
		/// </summary>
		public cfg.Pet.TbCommEnemyConfig GetTbCommEnemyConfig()
		{
		    if (TbCommEnemyConfig != null)
		    {
		        return TbCommEnemyConfig;
		    }

		    // pet_tbcommenemyconfig. The enemy tables are in cfg.Pet, so all of them use the pet_
		    // prefix.
		    var buffer = loadConfigByte("pet_tbcommenemyconfig");
		    if (buffer==null) return null;

		    TbCommEnemyConfig = new cfg.Pet.TbCommEnemyConfig(buffer);
		    return TbCommEnemyConfig;
		}
		
		/// <summary>
		/// 获取 P表-敌方随机说话配置表.TbEnemyTalkConfig配置
		/// </summary>
		public cfg.Pet.TbEnemyTalkConfig GetTbEnemyTalkConfig()
		{
		    if (TbEnemyTalkConfig != null)
		    {
		        return TbEnemyTalkConfig;
		    }

		    // pet_tbenemytalkconfig. It is cached on its own; a null result here does not stop the
		    // other enemy tables from loading.
		    var buffer = loadConfigByte("pet_tbenemytalkconfig");
		    if (buffer==null) return null;

		    TbEnemyTalkConfig = new cfg.Pet.TbEnemyTalkConfig(buffer);
		    return TbEnemyTalkConfig;
		}
		
		/// <summary>
		/// 获取 P表-敌方数据根表.TbCommEnemyBaseConfig配置
		/// </summary>
		public cfg.Pet.TbCommEnemyBaseConfig GetTbCommEnemyBaseConfig()
		{
		    if (TbCommEnemyBaseConfig != null)
		    {
		        return TbCommEnemyBaseConfig;
		    }

		    // pet_tbcommenemybaseconfig. In direct-read mode it resolves to DataPath +
		    // /ExcelGeneral_L/pet_tbcommenemybaseconfig.bytes on the light version.
		    var buffer = loadConfigByte("pet_tbcommenemybaseconfig");
		    if (buffer==null) return null;

		    TbCommEnemyBaseConfig = new cfg.Pet.TbCommEnemyBaseConfig(buffer);
		    return TbCommEnemyBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-敌方组配置表.TbEnemyGroupConfig配置
		/// </summary>
		public cfg.Pet.TbEnemyGroupConfig GetTbEnemyGroupConfig()
		{
		    if (TbEnemyGroupConfig != null)
		    {
		        return TbEnemyGroupConfig;
		    }

		    // pet_tbenemygroupconfig. The table is parsed once and then served from the field on
		    // every later call.
		    var buffer = loadConfigByte("pet_tbenemygroupconfig");
		    if (buffer==null) return null;

		    //敌人组

		    TbEnemyGroupConfig = new cfg.Pet.TbEnemyGroupConfig(buffer);
		    return TbEnemyGroupConfig;
		}
		
		/// <summary>
		/// 获取 P表-Ai配置表.TbEnemyAIConfig配置
		/// </summary>
		public cfg.Pet.TbEnemyAIConfig GetTbEnemyAIConfig()
		{
		    if (TbEnemyAIConfig != null)
		    {
		        return TbEnemyAIConfig;
		    }

		    // pet_tbenemyaiconfig. The key lowercases the AI in the class name, giving
		    // enemyaiconfig.
		    var buffer = loadConfigByte("pet_tbenemyaiconfig");
		    if (buffer==null) return null;

		    TbEnemyAIConfig = new cfg.Pet.TbEnemyAIConfig(buffer);
		    return TbEnemyAIConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物类型表.TbPetTypesNameConfig配置
		/// </summary>
		public cfg.Pet.TbPetTypesNameConfig GetTbPetTypesNameConfig()
		{
		    if (TbPetTypesNameConfig != null)
		    {
		        return TbPetTypesNameConfig;
		    }

		    // pet_tbpettypesnameconfig. A null result means the asset or file was not found or the
		    // bundle did not load.
		    var buffer = loadConfigByte("pet_tbpettypesnameconfig");
		    if (buffer==null) return null;

		    TbPetTypesNameConfig = new cfg.Pet.TbPetTypesNameConfig(buffer);
		    return TbPetTypesNameConfig;
		}
		
		/// <summary>
		/// 获取 S表-通用科技.TbCommTechConfig配置
		/// </summary>
		public cfg.Skill.TbCommTechConfig GetTbCommTechConfig()
		{
		    if (TbCommTechConfig != null)
		    {
		        return TbCommTechConfig;
		    }

		    // skill_tbcommtechconfig. This general tech table is a separate asset from
		    // skill_tbtechconfig.
		    var buffer = loadConfigByte("skill_tbcommtechconfig");
		    if (buffer==null) return null;

		    TbCommTechConfig = new cfg.Skill.TbCommTechConfig(buffer);
		    return TbCommTechConfig;
		}
		
		/// <summary>
		/// 获取 S表-通用技能.TbCommSkillConfig配置
		/// </summary>
		public cfg.Skill.TbCommSkillConfig GetTbCommSkillConfig()
		{
		    if (TbCommSkillConfig != null)
		    {
		        return TbCommSkillConfig;
		    }

		    // skill_tbcommskillconfig, separate from skill_tbskillconfig, each with its own cache.
		    var buffer = loadConfigByte("skill_tbcommskillconfig");
		    if (buffer==null) return null;

		    TbCommSkillConfig = new cfg.Skill.TbCommSkillConfig(buffer);
		    return TbCommSkillConfig;
		}
		
		/// <summary>
		/// 获取 S表-职业技能熟练度配置表.TbSkillExpConfig配置
		/// </summary>
		public cfg.Skill.TbSkillExpConfig GetTbSkillExpConfig()
		{
		    if (TbSkillExpConfig != null)
		    {
		        return TbSkillExpConfig;
		    }

		    // skill_tbskillexpconfig. It is kept in memory after the first load until Reset or
		    // OnDestroy.
		    var buffer = loadConfigByte("skill_tbskillexpconfig");
		    if (buffer==null) return null;

		    TbSkillExpConfig = new cfg.Skill.TbSkillExpConfig(buffer);
		    return TbSkillExpConfig;
		}
		
		/// <summary>
		/// 获取 S表-生活技能等级配置表.TbSkillLvConfig配置
		/// </summary>
		public cfg.Skill.TbSkillLvConfig GetTbSkillLvConfig()
		{
		    if (TbSkillLvConfig != null)
		    {
		        return TbSkillLvConfig;
		    }

		    // skill_tbskilllvconfig. The key joins Skill and TbSkillLvConfig, both lowercased.
		    var buffer = loadConfigByte("skill_tbskilllvconfig");
		    if (buffer==null) return null;

		    TbSkillLvConfig = new cfg.Skill.TbSkillLvConfig(buffer);
		    return TbSkillLvConfig;
		}
		
		/// <summary>
		/// 获取 S表-科技地区配置表.TbTechAreaConfig配置
		/// </summary>
		public cfg.Skill.TbTechAreaConfig GetTbTechAreaConfig()
		{
		    if (TbTechAreaConfig != null)
		    {
		        return TbTechAreaConfig;
		    }

		    // skill_tbtechareaconfig. In bundle mode the name is matched against the TextAssets in
		    // the config bundle.
		    var buffer = loadConfigByte("skill_tbtechareaconfig");
		    if (buffer==null) return null;

		    TbTechAreaConfig = new cfg.Skill.TbTechAreaConfig(buffer);
		    return TbTechAreaConfig;
		}
		
		/// <summary>
		/// 获取 S表-职业表.TbJobsConfig配置
		/// </summary>
		public cfg.Skill.TbJobsConfig GetTbJobsConfig()
		{
		    if (TbJobsConfig != null)
		    {
		        return TbJobsConfig;
		    }

		    // skill_tbjobsconfig. The job ancestry table near the end of the class is a separate
		    // key, skill_tbjobsancestryconfig.
		    var buffer = loadConfigByte("skill_tbjobsconfig");
		    if (buffer==null) return null;

		    TbJobsConfig = new cfg.Skill.TbJobsConfig(buffer);
		    return TbJobsConfig;
		}
		
		/// <summary>
		/// 获取 M表-消息说明配置表.TbMsgConfig配置
		/// </summary>
		public cfg.Message.TbMsgConfig GetTbMsgConfig()
		{
		    if (TbMsgConfig != null)
		    {
		        return TbMsgConfig;
		    }

		    // message_tbmsgconfig. It shares the message_ prefix with the windows tips table.
		    var buffer = loadConfigByte("message_tbmsgconfig");
		    if (buffer==null) return null;

		    TbMsgConfig = new cfg.Message.TbMsgConfig(buffer);
		    return TbMsgConfig;
		}
		
		/// <summary>
		/// 获取 N表-Npc.TbNpcConfig配置
		/// </summary>
		public cfg.Npc.TbNpcConfig GetTbNpcConfig()
		{
		    if (TbNpcConfig != null)
		    {
		        return TbNpcConfig;
		    }

		    // npc_tbnpcconfig. The boss NPC and Lua NPC tables are loaded by their own accessors.
		    var buffer = loadConfigByte("npc_tbnpcconfig");
		    if (buffer==null) return null;

		    TbNpcConfig = new cfg.Npc.TbNpcConfig(buffer);
		    return TbNpcConfig;
		}
		
		/// <summary>
		/// 获取 N表-Boss配置.TbBossNpcConfig配置
		/// </summary>
		public cfg.Npc.TbBossNpcConfig GetTbBossNpcConfig()
		{
		    if (TbBossNpcConfig != null)
		    {
		        return TbBossNpcConfig;
		    }

		    // npc_tbbossnpcconfig. Each call before the first successful load repeats the read
		    // attempt.
		    var buffer = loadConfigByte("npc_tbbossnpcconfig");
		    if (buffer==null) return null;

		    TbBossNpcConfig = new cfg.Npc.TbBossNpcConfig(buffer);
		    return TbBossNpcConfig;
		}
		
		/// <summary>
		/// 获取 N表-Lua_Npc配置.TbLuaNpcConfig配置
		/// </summary>
		public cfg.Npc.TbLuaNpcConfig GetTbLuaNpcConfig()
		{
		    if (TbLuaNpcConfig != null)
		    {
		        return TbLuaNpcConfig;
		    }

		    // npc_tbluanpcconfig. The key lowercases Lua, giving luanpc.
		    var buffer = loadConfigByte("npc_tbluanpcconfig");
		    if (buffer==null) return null;

		    TbLuaNpcConfig = new cfg.Npc.TbLuaNpcConfig(buffer);
		    return TbLuaNpcConfig;
		}
		
		/// <summary>
		/// 获取 N表-船港所有配置.TbShipHarborBaseConfig配置
		/// </summary>
		public cfg.Npc.TbShipHarborBaseConfig GetTbShipHarborBaseConfig()
		{
		    if (TbShipHarborBaseConfig != null)
		    {
		        return TbShipHarborBaseConfig;
		    }

		    // npc_tbshipharborbaseconfig. The harbor map and ship map tables below are loaded
		    // independently.
		    var buffer = loadConfigByte("npc_tbshipharborbaseconfig");
		    if (buffer==null) return null;

		    TbShipHarborBaseConfig = new cfg.Npc.TbShipHarborBaseConfig(buffer);
		    return TbShipHarborBaseConfig;
		}
		
		/// <summary>
		/// 获取 N表-null.TbHarborMapConfig配置
		/// </summary>
		public cfg.Npc.TbHarborMapConfig GetTbHarborMapConfig()
		{
		    if (TbHarborMapConfig != null)
		    {
		        return TbHarborMapConfig;
		    }

		    // npc_tbharbormapconfig. If this is null, only callers that need the harbor map are
		    // affected; the other tables still load.
		    var buffer = loadConfigByte("npc_tbharbormapconfig");
		    if (buffer==null) return null;

		    TbHarborMapConfig = new cfg.Npc.TbHarborMapConfig(buffer);
		    return TbHarborMapConfig;
		}
		
		/// <summary>
		/// 获取 N表-null.TbShipMapConfig配置
		/// </summary>
		public cfg.Npc.TbShipMapConfig GetTbShipMapConfig()
		{
		    if (TbShipMapConfig != null)
		    {
		        return TbShipMapConfig;
		    }

		    // npc_tbshipmapconfig, resolved in direct-read mode under the directory chosen in
		    // OnInit.
		    var buffer = loadConfigByte("npc_tbshipmapconfig");
		    if (buffer==null) return null;

		    TbShipMapConfig = new cfg.Npc.TbShipMapConfig(buffer);
		    return TbShipMapConfig;
		}
		
		/// <summary>
		/// 获取 M表-地图野外遭遇配置.TbEncountConfig配置
		/// </summary>
		public cfg.Map.TbEncountConfig GetTbEncountConfig()
		{
		    if (TbEncountConfig != null)
		    {
		        return TbEncountConfig;
		    }

		    // map_tbencountconfig. The key keeps the class name's spelling, Encount.
		    var buffer = loadConfigByte("map_tbencountconfig");
		    if (buffer==null) return null;

		    TbEncountConfig = new cfg.Map.TbEncountConfig(buffer);
		    return TbEncountConfig;
		}
		
		/// <summary>
		/// 获取 M表-副本遭遇战.TbDungeonEncountConfig配置
		/// </summary>
		public cfg.Map.TbDungeonEncountConfig GetTbDungeonEncountConfig()
		{
		    if (TbDungeonEncountConfig != null)
		    {
		        return TbDungeonEncountConfig;
		    }

		    // map_tbdungeonencountconfig. It is separate from map_tbencountconfig and from
		    // map_tbdungeonconfig.
		    var buffer = loadConfigByte("map_tbdungeonencountconfig");
		    if (buffer==null) return null;

		    TbDungeonEncountConfig = new cfg.Map.TbDungeonEncountConfig(buffer);
		    return TbDungeonEncountConfig;
		}
		
		/// <summary>
		/// 获取 M表-地图环境.TbMapEffectConfig配置
		/// </summary>
		public cfg.Map.TbMapEffectConfig GetTbMapEffectConfig()
		{
		    if (TbMapEffectConfig != null)
		    {
		        return TbMapEffectConfig;
		    }

		    // map_tbmapeffectconfig. As with the other map tables, the file name starts with map_.
		    var buffer = loadConfigByte("map_tbmapeffectconfig");
		    if (buffer==null) return null;

		    TbMapEffectConfig = new cfg.Map.TbMapEffectConfig(buffer);
		    return TbMapEffectConfig;
		}
		
		/// <summary>
		/// 获取 M表-副本.TbDungeonConfig配置
		/// </summary>
		public cfg.Map.TbDungeonConfig GetTbDungeonConfig()
		{
		    if (TbDungeonConfig != null)
		    {
		        return TbDungeonConfig;
		    }

		    // map_tbdungeonconfig. The dungeon entry cost table is in cfg.Other under
		    // other_tbdungeonenterconfig.
		    var buffer = loadConfigByte("map_tbdungeonconfig");
		    if (buffer==null) return null;

		    TbDungeonConfig = new cfg.Map.TbDungeonConfig(buffer);
		    return TbDungeonConfig;
		}
		
		/// <summary>
		/// 获取 M表-新地图配置.TbNewMapSetConfig配置
		/// </summary>
		public cfg.Map.TbNewMapSetConfig GetTbNewMapSetConfig()
		{
		    if (TbNewMapSetConfig != null)
		    {
		        return TbNewMapSetConfig;
		    }

		    // map_tbnewmapsetconfig. It loads once and is served from the field after that.
		    var buffer = loadConfigByte("map_tbnewmapsetconfig");
		    if (buffer==null) return null;

		    TbNewMapSetConfig = new cfg.Map.TbNewMapSetConfig(buffer);
		    return TbNewMapSetConfig;
		}
		
		/// <summary>
		/// 获取 T表-称号派发地图配置表.TbTitleMapConfig配置
		/// </summary>
		public cfg.Title.TbTitleMapConfig GetTbTitleMapConfig()
		{
		    if (TbTitleMapConfig != null)
		    {
		        return TbTitleMapConfig;
		    }

		    // title_tbtitlemapconfig. This and title_tbtitlegetsconfig are separate assets.
		    var buffer = loadConfigByte("title_tbtitlemapconfig");
		    if (buffer==null) return null;

		    TbTitleMapConfig = new cfg.Title.TbTitleMapConfig(buffer);
		    return TbTitleMapConfig;
		}
		
		/// <summary>
		/// 获取 T表-称号.TbTitleGetsConfig配置
		/// </summary>
		public cfg.Title.TbTitleGetsConfig GetTbTitleGetsConfig()
		{
		    if (TbTitleGetsConfig != null)
		    {
		        return TbTitleGetsConfig;
		    }

		    // title_tbtitlegetsconfig. In bundle mode it is found by this bare asset name.
		    var buffer = loadConfigByte("title_tbtitlegetsconfig");
		    if (buffer==null) return null;

		    TbTitleGetsConfig = new cfg.Title.TbTitleGetsConfig(buffer);
		    return TbTitleGetsConfig;
		}
		
		/// <summary>
		/// 获取 P表-经验配置表.TbExpConfig配置
		/// </summary>
		public cfg.Player.TbExpConfig GetTbExpConfig()
		{
		    if (TbExpConfig != null)
		    {
		        return TbExpConfig;
		    }

		    // player_tbexpconfig, from cfg.Player. A failure returns null, so experience lookups
		    // must handle a missing table.
		    var buffer = loadConfigByte("player_tbexpconfig");
		    if (buffer==null) return null;

		    TbExpConfig = new cfg.Player.TbExpConfig(buffer);
		    return TbExpConfig;
		}
		
		/// <summary>
		/// 获取 O表-充值配置表.TbRechargeBaseConfig配置
		/// </summary>
		public cfg.Other.TbRechargeBaseConfig GetTbRechargeBaseConfig()
		{
		    if (TbRechargeBaseConfig != null)
		    {
		        return TbRechargeBaseConfig;
		    }

		    // other_tbrechargebaseconfig. The recharge and recharge shop tables below each have
		    // their own key and cache.
		    var buffer = loadConfigByte("other_tbrechargebaseconfig");
		    if (buffer==null) return null;

		    TbRechargeBaseConfig = new cfg.Other.TbRechargeBaseConfig(buffer);
		    return TbRechargeBaseConfig;
		}
		
		/// <summary>
		/// 获取 O表-充值配置表.TbRechargeConfig配置
		/// </summary>
		public cfg.Other.TbRechargeConfig GetTbRechargeConfig()
		{
		    if (TbRechargeConfig != null)
		    {
		        return TbRechargeConfig;
		    }

		    // other_tbrechargeconfig. This is not the same table as active_tbtotalrechargeconfig
		    // or active_tbfirstrechargeconfig.
		    var buffer = loadConfigByte("other_tbrechargeconfig");
		    if (buffer==null) return null;

		    TbRechargeConfig = new cfg.Other.TbRechargeConfig(buffer);
		    return TbRechargeConfig;
		}
		
		/// <summary>
		/// 获取 O表-充值商店配置表.TbRechargeShopConfig配置
		/// </summary>
		public cfg.Other.TbRechargeShopConfig GetTbRechargeShopConfig()
		{
		    if (TbRechargeShopConfig != null)
		    {
		        return TbRechargeShopConfig;
		    }

		    // other_tbrechargeshopconfig. It resolves to other_tbrechargeshopconfig.bytes in
		    // direct-read mode.
		    var buffer = loadConfigByte("other_tbrechargeshopconfig");
		    if (buffer==null) return null;

		    TbRechargeShopConfig = new cfg.Other.TbRechargeShopConfig(buffer);
		    return TbRechargeShopConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物子嗣配置表.TbPetskySonCountConfig配置
		/// </summary>
		public cfg.Pet.TbPetskySonCountConfig GetTbPetskySonCountConfig()
		{
		    if (TbPetskySonCountConfig != null)
		    {
		        return TbPetskySonCountConfig;
		    }

		    // pet_tbpetskysoncountconfig. The key keeps the class name's spelling, Petsky.
		    var buffer = loadConfigByte("pet_tbpetskysoncountconfig");
		    if (buffer==null) return null;

		    TbPetskySonCountConfig = new cfg.Pet.TbPetskySonCountConfig(buffer);
		    return TbPetskySonCountConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物洗集价格表.TbPetResetPriceConfig配置
		/// </summary>
		public cfg.Pet.TbPetResetPriceConfig GetTbPetResetPriceConfig()
		{
		    if (TbPetResetPriceConfig != null)
		    {
		        return TbPetResetPriceConfig;
		    }

		    // First of three pet reset tables; price, base and rate are read separately under the
		    // pet_tbpetreset prefix.
		    var buffer = loadConfigByte("pet_tbpetresetpriceconfig");
		    if (buffer==null) return null;

		    TbPetResetPriceConfig = new cfg.Pet.TbPetResetPriceConfig(buffer);
		    return TbPetResetPriceConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物洗点配置表.TbPetResetBaseConfig配置
		/// </summary>
		public cfg.Pet.TbPetResetBaseConfig GetTbPetResetBaseConfig()
		{
		    if (TbPetResetBaseConfig != null)
		    {
		        return TbPetResetBaseConfig;
		    }

		    // pet_tbpetresetbaseconfig. Code combining it with the price or rate tables must check
		    // each accessor for null.
		    var buffer = loadConfigByte("pet_tbpetresetbaseconfig");
		    if (buffer==null) return null;

		    TbPetResetBaseConfig = new cfg.Pet.TbPetResetBaseConfig(buffer);
		    return TbPetResetBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物洗练概率配置表.TbPetResetRateConfig配置
		/// </summary>
		public cfg.Pet.TbPetResetRateConfig GetTbPetResetRateConfig()
		{
		    if (TbPetResetRateConfig != null)
		    {
		        return TbPetResetRateConfig;
		    }

		    // pet_tbpetresetrateconfig. It is kept after the first load until destroyTable clears
		    // it.
		    var buffer = loadConfigByte("pet_tbpetresetrateconfig");
		    if (buffer==null) return null;

		    TbPetResetRateConfig = new cfg.Pet.TbPetResetRateConfig(buffer);
		    return TbPetResetRateConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物损伤表.TbPetDamageConfig配置
		/// </summary>
		public cfg.Pet.TbPetDamageConfig GetTbPetDamageConfig()
		{
		    if (TbPetDamageConfig != null)
		    {
		        return TbPetDamageConfig;
		    }

		    // pet_tbpetdamageconfig. The key joins the namespace Pet and the class name
		    // TbPetDamageConfig, both lowercased.
		    var buffer = loadConfigByte("pet_tbpetdamageconfig");
		    if (buffer==null) return null;

		    TbPetDamageConfig = new cfg.Pet.TbPetDamageConfig(buffer);
		    return TbPetDamageConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物属性对应的强度.TbPetAttributeBounsConfig配置
		/// </summary>
		public cfg.Pet.TbPetAttributeBounsConfig GetTbPetAttributeBounsConfig()
		{
		    if (TbPetAttributeBounsConfig != null)
		    {
		        return TbPetAttributeBounsConfig;
		    }

		    // pet_tbpetattributebounsconfig. The key keeps the class name's spelling, Bouns.
		    var buffer = loadConfigByte("pet_tbpetattributebounsconfig");
		    if (buffer==null) return null;

		    TbPetAttributeBounsConfig = new cfg.Pet.TbPetAttributeBounsConfig(buffer);
		    return TbPetAttributeBounsConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物高级属性配置表.TbPetAdvAttrBaseConfig配置
		/// </summary>
		public cfg.Pet.TbPetAdvAttrBaseConfig GetTbPetAdvAttrBaseConfig()
		{
		    if (TbPetAdvAttrBaseConfig != null)
		    {
		        return TbPetAdvAttrBaseConfig;
		    }

		    // pet_tbpetadvattrbaseconfig. The list and pool tables for the same feature are read
		    // under their own keys.
		    var buffer = loadConfigByte("pet_tbpetadvattrbaseconfig");
		    if (buffer==null) return null;

		    //R_宠物高级属性
		    
		    TbPetAdvAttrBaseConfig = new cfg.Pet.TbPetAdvAttrBaseConfig(buffer);
		    return TbPetAdvAttrBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物染色属性列表.TbPetAdvAttrAListConfig配置
		/// </summary>
		public cfg.Pet.TbPetAdvAttrAListConfig GetTbPetAdvAttrAListConfig()
		{
		    if (TbPetAdvAttrAListConfig != null)
		    {
		        return TbPetAdvAttrAListConfig;
		    }

		    // pet_tbpetadvattralistconfig. The A in AList lowercases into the key, giving
		    // advattralist.
		    var buffer = loadConfigByte("pet_tbpetadvattralistconfig");
		    if (buffer==null) return null;

		    //R_宠物染色列表
		    
		    TbPetAdvAttrAListConfig = new cfg.Pet.TbPetAdvAttrAListConfig(buffer);
		    return TbPetAdvAttrAListConfig;
		}
		
		/// <summary>
		/// 获取 null.TbPetAdvAttrAPoolConfig配置
		/// </summary>
		public cfg.Pet.TbPetAdvAttrAPoolConfig GetTbPetAdvAttrAPoolConfig()
		{
		    if (TbPetAdvAttrAPoolConfig != null)
		    {
		        return TbPetAdvAttrAPoolConfig;
		    }

		    // pet_tbpetadvattrapoolconfig. In direct-read mode it is read from the same
		    // ExcelGeneral or ExcelGeneral_L directory as the list table.
		    var buffer = loadConfigByte("pet_tbpetadvattrapoolconfig");
		    if (buffer==null) return null;

		    TbPetAdvAttrAPoolConfig = new cfg.Pet.TbPetAdvAttrAPoolConfig(buffer);
		    return TbPetAdvAttrAPoolConfig;
		}
		
		/// <summary>
		/// 获取 P表-null.TbPetPotentialBaseConfig配置
		/// </summary>
		public cfg.Pet.TbPetPotentialBaseConfig GetTbPetPotentialBaseConfig()
		{
		    if (TbPetPotentialBaseConfig != null)
		    {
		        return TbPetPotentialBaseConfig;
		    }

		    // pet_tbpetpotentialbaseconfig. The potential attribute table below is a separate
		    // load.
		    var buffer = loadConfigByte("pet_tbpetpotentialbaseconfig");
		    if (buffer==null) return null;

		    //R_宠物潜能基础配置表
		    
		    TbPetPotentialBaseConfig = new cfg.Pet.TbPetPotentialBaseConfig(buffer);
		    return TbPetPotentialBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-null.TbPetPotentialAttrConfig配置
		/// </summary>
		public cfg.Pet.TbPetPotentialAttrConfig GetTbPetPotentialAttrConfig()
		{
		    if (TbPetPotentialAttrConfig != null)
		    {
		        return TbPetPotentialAttrConfig;
		    }

		    // pet_tbpetpotentialattrconfig. A null result does not affect the base table above.
		    var buffer = loadConfigByte("pet_tbpetpotentialattrconfig");
		    if (buffer==null) return null;

		    //R_宠物潜能配置表
		    
		    TbPetPotentialAttrConfig = new cfg.Pet.TbPetPotentialAttrConfig(buffer);
		    return TbPetPotentialAttrConfig;
		}
		
		/// <summary>
		/// 获取 A表-月卡配置表.TbVipCardConfig配置
		/// </summary>
		public cfg.Active.TbVipCardConfig GetTbVipCardConfig()
		{
		    if (TbVipCardConfig != null)
		    {
		        return TbVipCardConfig;
		    }

		    // active_tbvipcardconfig, the first of the cfg.Active tables keyed with the active_
		    // prefix.
		    var buffer = loadConfigByte("active_tbvipcardconfig");
		    if (buffer==null) return null;

		    TbVipCardConfig = new cfg.Active.TbVipCardConfig(buffer);
		    return TbVipCardConfig;
		}
		
		/// <summary>
		/// 获取 A表-高级月卡配置表.TbAdvVipCardConfig配置
		/// </summary>
		public cfg.Active.TbAdvVipCardConfig GetTbAdvVipCardConfig()
		{
		    if (TbAdvVipCardConfig != null)
		    {
		        return TbAdvVipCardConfig;
		    }

		    // active_tbadvvipcardconfig. It is separate from the basic card table, and each is
		    // cached on its own.
		    var buffer = loadConfigByte("active_tbadvvipcardconfig");
		    if (buffer==null) return null;

		    TbAdvVipCardConfig = new cfg.Active.TbAdvVipCardConfig(buffer);
		    return TbAdvVipCardConfig;
		}
		
		/// <summary>
		/// 获取 A表-7日活动.TbNew7DayScoreAwardConfig配置
		/// </summary>
		public cfg.Active.TbNew7DayScoreAwardConfig GetTbNew7DayScoreAwardConfig()
		{
		    if (TbNew7DayScoreAwardConfig != null)
		    {
		        return TbNew7DayScoreAwardConfig;
		    }

		    // active_tbnew7dayscoreawardconfig. The digit stays as is, giving new7day in the key.
		    var buffer = loadConfigByte("active_tbnew7dayscoreawardconfig");
		    if (buffer==null) return null;

		    TbNew7DayScoreAwardConfig = new cfg.Active.TbNew7DayScoreAwardConfig(buffer);
		    return TbNew7DayScoreAwardConfig;
		}
		
		/// <summary>
		/// 获取 A表-7日活动.TbNew7DayDayTaskInfoConfig配置
		/// </summary>
		public cfg.Active.TbNew7DayDayTaskInfoConfig GetTbNew7DayDayTaskInfoConfig()
		{
		    if (TbNew7DayDayTaskInfoConfig != null)
		    {
		        return TbNew7DayDayTaskInfoConfig;
		    }

		    // active_tbnew7daydaytaskinfoconfig. The doubled day in the class name appears in the
		    // key as well.
		    var buffer = loadConfigByte("active_tbnew7daydaytaskinfoconfig");
		    if (buffer==null) return null;

		    TbNew7DayDayTaskInfoConfig = new cfg.Active.TbNew7DayDayTaskInfoConfig(buffer);
		    return TbNew7DayDayTaskInfoConfig;
		}
		
		/// <summary>
		/// 获取 A表-日常活动.TbDailyActivityAwardConfig配置
		/// </summary>
		public cfg.Active.TbDailyActivityAwardConfig GetTbDailyActivityAwardConfig()
		{
		    if (TbDailyActivityAwardConfig != null)
		    {
		        return TbDailyActivityAwardConfig;
		    }

		    // active_tbdailyactivityawardconfig. The task and task type tables below are separate
		    // loads.
		    var buffer = loadConfigByte("active_tbdailyactivityawardconfig");
		    if (buffer==null) return null;

		    TbDailyActivityAwardConfig = new cfg.Active.TbDailyActivityAwardConfig(buffer);
		    return TbDailyActivityAwardConfig;
		}
		
		/// <summary>
		/// 获取 A表-日常活动.TbDailyActivityTaskConfig配置
		/// </summary>
		public cfg.Active.TbDailyActivityTaskConfig GetTbDailyActivityTaskConfig()
		{
		    if (TbDailyActivityTaskConfig != null)
		    {
		        return TbDailyActivityTaskConfig;
		    }

		    // active_tbdailyactivitytaskconfig, resolved in bundle mode by this name inside the
		    // config bundle.
		    var buffer = loadConfigByte("active_tbdailyactivitytaskconfig");
		    if (buffer==null) return null;

		    TbDailyActivityTaskConfig = new cfg.Active.TbDailyActivityTaskConfig(buffer);
		    return TbDailyActivityTaskConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDailyActivityTaskTypeBaseConfig配置
		/// </summary>
		public cfg.Active.TbDailyActivityTaskTypeBaseConfig GetTbDailyActivityTaskTypeBaseConfig()
		{
		    if (TbDailyActivityTaskTypeBaseConfig != null)
		    {
		        return TbDailyActivityTaskTypeBaseConfig;
		    }

		    // active_tbdailyactivitytasktypebaseconfig. As with the others, a missing file makes
		    // this accessor return null and logs the key.
		    var buffer = loadConfigByte("active_tbdailyactivitytasktypebaseconfig");
		    if (buffer==null) return null;

		    TbDailyActivityTaskTypeBaseConfig = new cfg.Active.TbDailyActivityTaskTypeBaseConfig(buffer);
		    return TbDailyActivityTaskTypeBaseConfig;
		}
		
		/// <summary>
		/// 获取 O表-奖励类型配置表.TbCommonRewardConfig配置
		/// </summary>
		public cfg.Other.TbCommonRewardConfig GetTbCommonRewardConfig()
		{
		    if (TbCommonRewardConfig != null)
		    {
		        return TbCommonRewardConfig;
		    }

		    // other_tbcommonrewardconfig. It is in cfg.Other, so the prefix is other_ rather than
		    // common_.
		    var buffer = loadConfigByte("other_tbcommonrewardconfig");
		    if (buffer==null) return null;

		    TbCommonRewardConfig = new cfg.Other.TbCommonRewardConfig(buffer);
		    return TbCommonRewardConfig;
		}
		
		/// <summary>
		/// 获取 O表-副本消费配置表.TbDungeonEnterConfig配置
		/// </summary>
		public cfg.Other.TbDungeonEnterConfig GetTbDungeonEnterConfig()
		{
		    if (TbDungeonEnterConfig != null)
		    {
		        return TbDungeonEnterConfig;
		    }

		    // other_tbdungeonenterconfig. The dungeon table itself is map_tbdungeonconfig.
		    var buffer = loadConfigByte("other_tbdungeonenterconfig");
		    if (buffer==null) return null;

		    TbDungeonEnterConfig = new cfg.Other.TbDungeonEnterConfig(buffer);
		    return TbDungeonEnterConfig;
		}
		
		/// <summary>
		/// 获取 O表-宠物祭炼表数据.TbPetSacrificeBaseConfig配置
		/// </summary>
		public cfg.Other.TbPetSacrificeBaseConfig GetTbPetSacrificeBaseConfig()
		{
		    if (TbPetSacrificeBaseConfig != null)
		    {
		        return TbPetSacrificeBaseConfig;
		    }

		    // other_tbpetsacrificebaseconfig. The pool tables that follow are read independently.
		    var buffer = loadConfigByte("other_tbpetsacrificebaseconfig");
		    if (buffer==null) return null;

		    TbPetSacrificeBaseConfig = new cfg.Other.TbPetSacrificeBaseConfig(buffer);
		    return TbPetSacrificeBaseConfig;
		}
		
		/// <summary>
		/// 获取 O表-宠物祭炼结果随机池.TbPetSoltRandPoolConfig配置
		/// </summary>
		public cfg.Other.TbPetSoltRandPoolConfig GetTbPetSoltRandPoolConfig()
		{
		    if (TbPetSoltRandPoolConfig != null)
		    {
		        return TbPetSoltRandPoolConfig;
		    }

		    // other_tbpetsoltrandpoolconfig. The key keeps the class name's spelling, Solt.
		    var buffer = loadConfigByte("other_tbpetsoltrandpoolconfig");
		    if (buffer==null) return null;

		    TbPetSoltRandPoolConfig = new cfg.Other.TbPetSoltRandPoolConfig(buffer);
		    return TbPetSoltRandPoolConfig;
		}
		
		/// <summary>
		/// 获取 O表-null.TbPetJKPoolListConfig配置
		/// </summary>
		public cfg.Other.TbPetJKPoolListConfig GetTbPetJKPoolListConfig()
		{
		    if (TbPetJKPoolListConfig != null)
		    {
		        return TbPetJKPoolListConfig;
		    }

		    // other_tbpetjkpoollistconfig. The letters JK lowercase to jk in the key.
		    var buffer = loadConfigByte("other_tbpetjkpoollistconfig");
		    if (buffer==null) return null;

		    //R_增加宠物祭炼狗池
		    
		    TbPetJKPoolListConfig = new cfg.Other.TbPetJKPoolListConfig(buffer);
		    return TbPetJKPoolListConfig;
		}
		
		/// <summary>
		/// 获取 O表-null.TbPetYKPoolListConfig配置
		/// </summary>
		public cfg.Other.TbPetYKPoolListConfig GetTbPetYKPoolListConfig()
		{
		    if (TbPetYKPoolListConfig != null)
		    {
		        return TbPetYKPoolListConfig;
		    }

		    // other_tbpetykpoollistconfig. Same pattern as the JK list, with its own asset and
		    // cache field.
		    var buffer = loadConfigByte("other_tbpetykpoollistconfig");
		    if (buffer==null) return null;

		    //R_宠物祭炼鸡池
		    
		    TbPetYKPoolListConfig = new cfg.Other.TbPetYKPoolListConfig(buffer);
		    return TbPetYKPoolListConfig;
		}
		
		/// <summary>
		/// 获取 O表-null.TbPetPKPoolListConfig配置
		/// </summary>
		public cfg.Other.TbPetPKPoolListConfig GetTbPetPKPoolListConfig()
		{
		    if (TbPetPKPoolListConfig != null)
		    {
		        return TbPetPKPoolListConfig;
		    }

		    // other_tbpetpkpoollistconfig, read in direct-read mode from
		    // other_tbpetpkpoollistconfig.bytes.
		    var buffer = loadConfigByte("other_tbpetpkpoollistconfig");
		    if (buffer==null) return null;

		    //R_宠物祭炼皮博池
		    
		    TbPetPKPoolListConfig = new cfg.Other.TbPetPKPoolListConfig(buffer);
		    return TbPetPKPoolListConfig;
		}
		
		/// <summary>
		/// 获取 O表-null.TbPetDrowPoolListConfig配置
		/// </summary>
		public cfg.Other.TbPetDrowPoolListConfig GetTbPetDrowPoolListConfig()
		{
		    if (TbPetDrowPoolListConfig != null)
		    {
		        return TbPetDrowPoolListConfig;
		    }

		    // other_tbpetdrowpoollistconfig. The key keeps the class name's spelling, Drow.
		    var buffer = loadConfigByte("other_tbpetdrowpoollistconfig");
		    if (buffer==null) return null;

		    //R_宠物祭练虎池
		    
		    TbPetDrowPoolListConfig = new cfg.Other.TbPetDrowPoolListConfig(buffer);
		    return TbPetDrowPoolListConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbFirstRechargeConfig配置
		/// </summary>
		public cfg.Active.TbFirstRechargeConfig GetTbFirstRechargeConfig()
		{
		    if (TbFirstRechargeConfig != null)
		    {
		        return TbFirstRechargeConfig;
		    }

		    // active_tbfirstrechargeconfig. It is separate from the total recharge tables below.
		    var buffer = loadConfigByte("active_tbfirstrechargeconfig");
		    if (buffer==null) return null;

		    TbFirstRechargeConfig = new cfg.Active.TbFirstRechargeConfig(buffer);
		    return TbFirstRechargeConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbTotalRechargeBaseConfig配置
		/// </summary>
		public cfg.Active.TbTotalRechargeBaseConfig GetTbTotalRechargeBaseConfig()
		{
		    if (TbTotalRechargeBaseConfig != null)
		    {
		        return TbTotalRechargeBaseConfig;
		    }

		    // active_tbtotalrechargebaseconfig. This table and active_tbtotalrechargeconfig are
		    // loaded one by one.
		    var buffer = loadConfigByte("active_tbtotalrechargebaseconfig");
		    if (buffer==null) return null;

		    TbTotalRechargeBaseConfig = new cfg.Active.TbTotalRechargeBaseConfig(buffer);
		    return TbTotalRechargeBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbTotalRechargeConfig配置
		/// </summary>
		public cfg.Active.TbTotalRechargeConfig GetTbTotalRechargeConfig()
		{
		    if (TbTotalRechargeConfig != null)
		    {
		        return TbTotalRechargeConfig;
		    }

		    // active_tbtotalrechargeconfig. A null base table does not stop this one from loading.
		    var buffer = loadConfigByte("active_tbtotalrechargeconfig");
		    if (buffer==null) return null;

		    TbTotalRechargeConfig = new cfg.Active.TbTotalRechargeConfig(buffer);
		    return TbTotalRechargeConfig;
		}
		
		/// <summary>
		/// 获取 A表-投资活动.TbInvestConfig配置
		/// </summary>
		public cfg.Active.TbInvestConfig GetTbInvestConfig()
		{
		    if (TbInvestConfig != null)
		    {
		        return TbInvestConfig;
		    }

		    // active_tbinvestconfig, parsed once into the cached field.
		    var buffer = loadConfigByte("active_tbinvestconfig");
		    if (buffer==null) return null;

		    TbInvestConfig = new cfg.Active.TbInvestConfig(buffer);
		    return TbInvestConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbLayerBoxBaseConfig配置
		/// </summary>
		public cfg.Active.TbLayerBoxBaseConfig GetTbLayerBoxBaseConfig()
		{
		    if (TbLayerBoxBaseConfig != null)
		    {
		        return TbLayerBoxBaseConfig;
		    }

		    // active_tblayerboxbaseconfig. The layer table below has its own key.
		    var buffer = loadConfigByte("active_tblayerboxbaseconfig");
		    if (buffer==null) return null;

		    TbLayerBoxBaseConfig = new cfg.Active.TbLayerBoxBaseConfig(buffer);
		    return TbLayerBoxBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbLayerBoxLayerConfig配置
		/// </summary>
		public cfg.Active.TbLayerBoxLayerConfig GetTbLayerBoxLayerConfig()
		{
		    if (TbLayerBoxLayerConfig != null)
		    {
		        return TbLayerBoxLayerConfig;
		    }

		    // active_tblayerboxlayerconfig. It stays cached until destroyTable runs.
		    var buffer = loadConfigByte("active_tblayerboxlayerconfig");
		    if (buffer==null) return null;

		    TbLayerBoxLayerConfig = new cfg.Active.TbLayerBoxLayerConfig(buffer);
		    return TbLayerBoxLayerConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbEasterEggBaseConfig配置
		/// </summary>
		public cfg.Active.TbEasterEggBaseConfig GetTbEasterEggBaseConfig()
		{
		    if (TbEasterEggBaseConfig != null)
		    {
		        return TbEasterEggBaseConfig;
		    }

		    // active_tbeastereggbaseconfig. The layer and shop tables below use the same
		    // active_tbeasteregg prefix.
		    var buffer = loadConfigByte("active_tbeastereggbaseconfig");
		    if (buffer==null) return null;

		    TbEasterEggBaseConfig = new cfg.Active.TbEasterEggBaseConfig(buffer);
		    return TbEasterEggBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbEasterEggLayerConfig配置
		/// </summary>
		public cfg.Active.TbEasterEggLayerConfig GetTbEasterEggLayerConfig()
		{
		    if (TbEasterEggLayerConfig != null)
		    {
		        return TbEasterEggLayerConfig;
		    }

		    // active_tbeasteregglayerconfig, looked up by name in the bundle or as a .bytes file.
		    var buffer = loadConfigByte("active_tbeasteregglayerconfig");
		    if (buffer==null) return null;

		    TbEasterEggLayerConfig = new cfg.Active.TbEasterEggLayerConfig(buffer);
		    return TbEasterEggLayerConfig;
		}
		
		/// <summary>
		/// 获取 A表-砸蛋活动.TbEasterEggShopConfig配置
		/// </summary>
		public cfg.Active.TbEasterEggShopConfig GetTbEasterEggShopConfig()
		{
		    if (TbEasterEggShopConfig != null)
		    {
		        return TbEasterEggShopConfig;
		    }

		    // active_tbeastereggshopconfig. Its load is independent of the base and layer tables.
		    var buffer = loadConfigByte("active_tbeastereggshopconfig");
		    if (buffer==null) return null;

		    TbEasterEggShopConfig = new cfg.Active.TbEasterEggShopConfig(buffer);
		    return TbEasterEggShopConfig;
		}
		
		/// <summary>
		/// 获取 O表-家族扩容消费.TbFamilyExpandConfig配置
		/// </summary>
		public cfg.Other.TbFamilyExpandConfig GetTbFamilyExpandConfig()
		{
		    if (TbFamilyExpandConfig != null)
		    {
		        return TbFamilyExpandConfig;
		    }

		    // other_tbfamilyexpandconfig. It is in cfg.Other, not cfg.Family, so its key starts
		    // with other_.
		    var buffer = loadConfigByte("other_tbfamilyexpandconfig");
		    if (buffer==null) return null;
		    
		    TbFamilyExpandConfig = new cfg.Other.TbFamilyExpandConfig(buffer);
		    return TbFamilyExpandConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族基础表.TbFamilyBaseConfig配置
		/// </summary>
		public cfg.Family.TbFamilyBaseConfig GetTbFamilyBaseConfig()
		{
		    if (TbFamilyBaseConfig != null)
		    {
		        return TbFamilyBaseConfig;
		    }

		    // family_tbfamilybaseconfig, the first of the cfg.Family tables with the family_
		    // prefix.
		    var buffer = loadConfigByte("family_tbfamilybaseconfig");
		    if (buffer==null) return null;

		    TbFamilyBaseConfig = new cfg.Family.TbFamilyBaseConfig(buffer);
		    return TbFamilyBaseConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族等级.TbFamilyLevelConfig配置
		/// </summary>
		public cfg.Family.TbFamilyLevelConfig GetTbFamilyLevelConfig()
		{
		    if (TbFamilyLevelConfig != null)
		    {
		        return TbFamilyLevelConfig;
		    }

		    // family_tbfamilylevelconfig. In direct-read mode it resolves to
		    // family_tbfamilylevelconfig.bytes under directReadPathRoot.
		    var buffer = loadConfigByte("family_tbfamilylevelconfig");
		    if (buffer==null) return null;

		    TbFamilyLevelConfig = new cfg.Family.TbFamilyLevelConfig(buffer);
		    return TbFamilyLevelConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族试炼公共数据库.TbFamilyTrialPublicConfig配置
		/// </summary>
		public cfg.Family.TbFamilyTrialPublicConfig GetTbFamilyTrialPublicConfig()
		{
		    if (TbFamilyTrialPublicConfig != null)
		    {
		        return TbFamilyTrialPublicConfig;
		    }

		    // family_tbfamilytrialpublicconfig. The member and boss trial tables are separate
		    // keys.
		    var buffer = loadConfigByte("family_tbfamilytrialpublicconfig");
		    if (buffer==null) return null;

		    TbFamilyTrialPublicConfig = new cfg.Family.TbFamilyTrialPublicConfig(buffer);
		    return TbFamilyTrialPublicConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族试炼个人数据库.TbFamilyTrialMemberConfig配置
		/// </summary>
		public cfg.Family.TbFamilyTrialMemberConfig GetTbFamilyTrialMemberConfig()
		{
		    if (TbFamilyTrialMemberConfig != null)
		    {
		        return TbFamilyTrialMemberConfig;
		    }

		    // family_tbfamilytrialmemberconfig. Callers joining it with the public table need both
		    // accessors to return non-null.
		    var buffer = loadConfigByte("family_tbfamilytrialmemberconfig");
		    if (buffer==null) return null;

		    TbFamilyTrialMemberConfig = new cfg.Family.TbFamilyTrialMemberConfig(buffer);
		    return TbFamilyTrialMemberConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族乱斗玩法数据库.TbFamilyBrawlConfig配置
		/// </summary>
		public cfg.Family.TbFamilyBrawlConfig GetTbFamilyBrawlConfig()
		{
		    if (TbFamilyBrawlConfig != null)
		    {
		        return TbFamilyBrawlConfig;
		    }

		    // family_tbfamilybrawlconfig. It stays cached after the first successful load.
		    var buffer = loadConfigByte("family_tbfamilybrawlconfig");
		    if (buffer==null) return null;

		    TbFamilyBrawlConfig = new cfg.Family.TbFamilyBrawlConfig(buffer);
		    return TbFamilyBrawlConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族试炼BOSS数据库.TbFamilyTrialBossConfig配置
		/// </summary>
		public cfg.Family.TbFamilyTrialBossConfig GetTbFamilyTrialBossConfig()
		{
		    if (TbFamilyTrialBossConfig != null)
		    {
		        return TbFamilyTrialBossConfig;
		    }

		    // family_tbfamilytrialbossconfig. This is not the same asset as
		    // family_tbfamilybossconfig later in the class.
		    var buffer = loadConfigByte("family_tbfamilytrialbossconfig");
		    if (buffer==null) return null;

		    TbFamilyTrialBossConfig = new cfg.Family.TbFamilyTrialBossConfig(buffer);
		    return TbFamilyTrialBossConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbFruityBoxBaseConfig配置
		/// </summary>
		public cfg.Active.TbFruityBoxBaseConfig GetTbFruityBoxBaseConfig()
		{
		    if (TbFruityBoxBaseConfig != null)
		    {
		        return TbFruityBoxBaseConfig;
		    }

		    // active_tbfruityboxbaseconfig. The four tables below share the active_tbfruitybox
		    // prefix.
		    var buffer = loadConfigByte("active_tbfruityboxbaseconfig");
		    if (buffer==null) return null;

		    TbFruityBoxBaseConfig = new cfg.Active.TbFruityBoxBaseConfig(buffer);
		    return TbFruityBoxBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbFruityBoxFruityConfig配置
		/// </summary>
		public cfg.Active.TbFruityBoxFruityConfig GetTbFruityBoxFruityConfig()
		{
		    if (TbFruityBoxFruityConfig != null)
		    {
		        return TbFruityBoxFruityConfig;
		    }

		    // active_tbfruityboxfruityconfig. The doubled word in the class name appears in the
		    // key too.
		    var buffer = loadConfigByte("active_tbfruityboxfruityconfig");
		    if (buffer==null) return null;

		    TbFruityBoxFruityConfig = new cfg.Active.TbFruityBoxFruityConfig(buffer);
		    return TbFruityBoxFruityConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbFruityBoxLuckyConfig配置
		/// </summary>
		public cfg.Active.TbFruityBoxLuckyConfig GetTbFruityBoxLuckyConfig()
		{
		    if (TbFruityBoxLuckyConfig != null)
		    {
		        return TbFruityBoxLuckyConfig;
		    }

		    // active_tbfruityboxluckyconfig, loaded independently of the base table.
		    var buffer = loadConfigByte("active_tbfruityboxluckyconfig");
		    if (buffer==null) return null;

		    TbFruityBoxLuckyConfig = new cfg.Active.TbFruityBoxLuckyConfig(buffer);
		    return TbFruityBoxLuckyConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbFruityBoxLayoutConfig配置
		/// </summary>
		public cfg.Active.TbFruityBoxLayoutConfig GetTbFruityBoxLayoutConfig()
		{
		    if (TbFruityBoxLayoutConfig != null)
		    {
		        return TbFruityBoxLayoutConfig;
		    }

		    // active_tbfruityboxlayoutconfig. Each call before a successful load tries the read
		    // again.
		    var buffer = loadConfigByte("active_tbfruityboxlayoutconfig");
		    if (buffer==null) return null;

		    TbFruityBoxLayoutConfig = new cfg.Active.TbFruityBoxLayoutConfig(buffer);
		    return TbFruityBoxLayoutConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbFruityBoxShopConfig配置
		/// </summary>
		public cfg.Active.TbFruityBoxShopConfig GetTbFruityBoxShopConfig()
		{
		    if (TbFruityBoxShopConfig != null)
		    {
		        return TbFruityBoxShopConfig;
		    }

		    // active_tbfruityboxshopconfig, the last of the fruity box tables.
		    var buffer = loadConfigByte("active_tbfruityboxshopconfig");
		    if (buffer==null) return null;

		    TbFruityBoxShopConfig = new cfg.Active.TbFruityBoxShopConfig(buffer);
		    return TbFruityBoxShopConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-宝石.TbGemBaseConfig配置
		/// </summary>
		public cfg.Item.TbGemBaseConfig GetTbGemBaseConfig()
		{
		    if (TbGemBaseConfig != null)
		    {
		        return TbGemBaseConfig;
		    }

		    // item_tbgembaseconfig. The gem tables live in cfg.Item and so use the item_ prefix.
		    var buffer = loadConfigByte("item_tbgembaseconfig");
		    if (buffer==null) return null;

		    TbGemBaseConfig = new cfg.Item.TbGemBaseConfig(buffer);
		    return TbGemBaseConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-.TbGemLvIdsConfig配置
		/// </summary>
		public cfg.Item.TbGemLvIdsConfig GetTbGemLvIdsConfig()
		{
		    if (TbGemLvIdsConfig != null)
		    {
		        return TbGemLvIdsConfig;
		    }

		    // item_tbgemlvidsconfig. The key lowercases LvIds, giving lvids.
		    var buffer = loadConfigByte("item_tbgemlvidsconfig");
		    if (buffer==null) return null;

		    TbGemLvIdsConfig = new cfg.Item.TbGemLvIdsConfig(buffer);
		    return TbGemLvIdsConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-.TbGemCostConfig配置
		/// </summary>
		public cfg.Item.TbGemCostConfig GetTbGemCostConfig()
		{
		    if (TbGemCostConfig != null)
		    {
		        return TbGemCostConfig;
		    }

		    // item_tbgemcostconfig. A missing cost table returns null without affecting the other
		    // gem tables.
		    var buffer = loadConfigByte("item_tbgemcostconfig");
		    if (buffer==null) return null;

		    TbGemCostConfig = new cfg.Item.TbGemCostConfig(buffer);
		    return TbGemCostConfig;
		}
		
		/// <summary>
		/// 获取 S表-法伤基础表.TbMagicDamageBaseConfig配置
		/// </summary>
		public cfg.Skill.TbMagicDamageBaseConfig GetTbMagicDamageBaseConfig()
		{
		    if (TbMagicDamageBaseConfig != null)
		    {
		        return TbMagicDamageBaseConfig;
		    }

		    // skill_tbmagicdamagebaseconfig. The calculation table below is a separate asset.
		    var buffer = loadConfigByte("skill_tbmagicdamagebaseconfig");
		    if (buffer==null) return null;

		    TbMagicDamageBaseConfig = new cfg.Skill.TbMagicDamageBaseConfig(buffer);
		    return TbMagicDamageBaseConfig;
		}
		
		/// <summary>
		/// 获取 S表-法伤.TbMagicDamageCalConfig配置
		/// </summary>
		public cfg.Skill.TbMagicDamageCalConfig GetTbMagicDamageCalConfig()
		{
		    if (TbMagicDamageCalConfig != null)
		    {
		        return TbMagicDamageCalConfig;
		    }

		    // skill_tbmagicdamagecalconfig, read in bundle mode by this name.
		    var buffer = loadConfigByte("skill_tbmagicdamagecalconfig");
		    if (buffer==null) return null;

		    TbMagicDamageCalConfig = new cfg.Skill.TbMagicDamageCalConfig(buffer);
		    return TbMagicDamageCalConfig;
		}
		
		/// <summary>
		/// 获取 A表-竞技场基础表.TbApexBaseConfig配置
		/// </summary>
		public cfg.Active.TbApexBaseConfig GetTbApexBaseConfig()
		{
		    if (TbApexBaseConfig != null)
		    {
		        return TbApexBaseConfig;
		    }

		    // active_tbapexbaseconfig. The week rank, season rank and shop tables below are loaded
		    // one by one.
		    var buffer = loadConfigByte("active_tbapexbaseconfig");
		    if (buffer==null) return null;

		    //竞技场参数

		    TbApexBaseConfig = new cfg.Active.TbApexBaseConfig(buffer);
		    return TbApexBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-竞技场周榜配置表.TbApexWeekRankConfig配置
		/// </summary>
		public cfg.Active.TbApexWeekRankConfig GetTbApexWeekRankConfig()
		{
		    if (TbApexWeekRankConfig != null)
		    {
		        return TbApexWeekRankConfig;
		    }

		    // active_tbapexweekrankconfig. It is cached independently of the base table.
		    var buffer = loadConfigByte("active_tbapexweekrankconfig");
		    if (buffer==null) return null;

		    TbApexWeekRankConfig = new cfg.Active.TbApexWeekRankConfig(buffer);
		    return TbApexWeekRankConfig;
		}
		
		/// <summary>
		/// 获取 A表-竞技场季榜奖励配置表.TbApexSeadRankConfig配置
		/// </summary>
		public cfg.Active.TbApexSeadRankConfig GetTbApexSeadRankConfig()
		{
		    if (TbApexSeadRankConfig != null)
		    {
		        return TbApexSeadRankConfig;
		    }

		    // active_tbapexseadrankconfig. The key keeps the class name's spelling, Sead.
		    var buffer = loadConfigByte("active_tbapexseadrankconfig");
		    if (buffer==null) return null;

		    TbApexSeadRankConfig = new cfg.Active.TbApexSeadRankConfig(buffer);
		    return TbApexSeadRankConfig;
		}
		
		/// <summary>
		/// 获取 A表-竞技场商店.TbApexShopConfig配置
		/// </summary>
		public cfg.Active.TbApexShopConfig GetTbApexShopConfig()
		{
		    if (TbApexShopConfig != null)
		    {
		        return TbApexShopConfig;
		    }

		    // active_tbapexshopconfig. It resolves to active_tbapexshopconfig.bytes in direct-read
		    // mode.
		    var buffer = loadConfigByte("active_tbapexshopconfig");
		    if (buffer==null) return null;
		    
		    TbApexShopConfig = new cfg.Active.TbApexShopConfig(buffer);
		    return TbApexShopConfig;
		}
		
		/// <summary>
		/// 获取 A表-大众挑战基础表.TbCivilianBaseConfig配置
		/// </summary>
		public cfg.Active.TbCivilianBaseConfig GetTbCivilianBaseConfig()
		{
		    if (TbCivilianBaseConfig != null)
		    {
		        return TbCivilianBaseConfig;
		    }

		    // active_tbcivilianbaseconfig. The Civilian tables follow the same layout as the Apex
		    // tables and have their own keys.
		    var buffer = loadConfigByte("active_tbcivilianbaseconfig");
		    if (buffer==null) return null;

		    TbCivilianBaseConfig = new cfg.Active.TbCivilianBaseConfig(buffer);
		    return TbCivilianBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-大众挑战周榜奖励配置表.TbCivilianWeekRankConfig配置
		/// </summary>
		public cfg.Active.TbCivilianWeekRankConfig GetTbCivilianWeekRankConfig()
		{
		    if (TbCivilianWeekRankConfig != null)
		    {
		        return TbCivilianWeekRankConfig;
		    }

		    // active_tbcivilianweekrankconfig. It is independent of active_tbapexweekrankconfig.
		    var buffer = loadConfigByte("active_tbcivilianweekrankconfig");
		    if (buffer==null) return null;

		    TbCivilianWeekRankConfig = new cfg.Active.TbCivilianWeekRankConfig(buffer);
		    return TbCivilianWeekRankConfig;
		}
		
		/// <summary>
		/// 获取 A表-大众挑战季榜奖励配置表.TbCivilianSeadRankConfig配置
		/// </summary>
		public cfg.Active.TbCivilianSeadRankConfig GetTbCivilianSeadRankConfig()
		{
		    if (TbCivilianSeadRankConfig != null)
		    {
		        return TbCivilianSeadRankConfig;
		    }

		    // active_tbcivilianseadrankconfig, with the same Sead spelling as the Apex table.
		    var buffer = loadConfigByte("active_tbcivilianseadrankconfig");
		    if (buffer==null) return null;

		    TbCivilianSeadRankConfig = new cfg.Active.TbCivilianSeadRankConfig(buffer);
		    return TbCivilianSeadRankConfig;
		}
		
		/// <summary>
		/// 获取 A表-大众挑战商店.TbCivilianShopConfig配置
		/// </summary>
		public cfg.Active.TbCivilianShopConfig GetTbCivilianShopConfig()
		{
		    if (TbCivilianShopConfig != null)
		    {
		        return TbCivilianShopConfig;
		    }

		    // active_tbcivilianshopconfig. It is cached until destroyTable clears it.
		    var buffer = loadConfigByte("active_tbcivilianshopconfig");
		    if (buffer==null) return null;

		    TbCivilianShopConfig = new cfg.Active.TbCivilianShopConfig(buffer);
		    return TbCivilianShopConfig;
		}
		
		/// <summary>
		/// 获取 A表-大众挑战宠物限制表.TbCivilianPetLimitConfig配置
		/// </summary>
		public cfg.Active.TbCivilianPetLimitConfig GetTbCivilianPetLimitConfig()
		{
		    if (TbCivilianPetLimitConfig != null)
		    {
		        return TbCivilianPetLimitConfig;
		    }

		    // active_tbcivilianpetlimitconfig. This table has no Apex counterpart among these
		    // accessors.
		    var buffer = loadConfigByte("active_tbcivilianpetlimitconfig");
		    if (buffer==null) return null;

		    TbCivilianPetLimitConfig = new cfg.Active.TbCivilianPetLimitConfig(buffer);
		    return TbCivilianPetLimitConfig;
		}
		
		/// <summary>
		/// 获取 A表-分享基础表.TbShareBaseConfig配置
		/// </summary>
		public cfg.Active.TbShareBaseConfig GetTbShareBaseConfig()
		{
		    if (TbShareBaseConfig != null)
		    {
		        return TbShareBaseConfig;
		    }

		    // active_tbsharebaseconfig. The rank table below is separate.
		    var buffer = loadConfigByte("active_tbsharebaseconfig");
		    if (buffer==null) return null;

		    TbShareBaseConfig = new cfg.Active.TbShareBaseConfig(buffer);
		    return TbShareBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-分享排行表.TbShareRankConfig配置
		/// </summary>
		public cfg.Active.TbShareRankConfig GetTbShareRankConfig()
		{
		    if (TbShareRankConfig != null)
		    {
		        return TbShareRankConfig;
		    }

		    // active_tbsharerankconfig, read under the active_ prefix from cfg.Active.
		    var buffer = loadConfigByte("active_tbsharerankconfig");
		    if (buffer==null) return null;

		    TbShareRankConfig = new cfg.Active.TbShareRankConfig(buffer);
		    return TbShareRankConfig;
		}
		
		/// <summary>
		/// 获取 O表-商会商品表.TbFlashSaleConfig配置
		/// </summary>
		public cfg.Other.TbFlashSaleConfig GetTbFlashSaleConfig()
		{
		    if (TbFlashSaleConfig != null)
		    {
		        return TbFlashSaleConfig;
		    }

		    // other_tbflashsaleconfig. The limit and base tables below are separate loads.
		    var buffer = loadConfigByte("other_tbflashsaleconfig");
		    if (buffer==null) return null;

		    TbFlashSaleConfig = new cfg.Other.TbFlashSaleConfig(buffer);
		    return TbFlashSaleConfig;
		}
		
		/// <summary>
		/// 获取 O表-商会常规限购商品.TbFlashLimitConfig配置
		/// </summary>
		public cfg.Other.TbFlashLimitConfig GetTbFlashLimitConfig()
		{
		    if (TbFlashLimitConfig != null)
		    {
		        return TbFlashLimitConfig;
		    }

		    // other_tbflashlimitconfig. It stays cached after the first successful read.
		    var buffer = loadConfigByte("other_tbflashlimitconfig");
		    if (buffer==null) return null;

		    TbFlashLimitConfig = new cfg.Other.TbFlashLimitConfig(buffer);
		    return TbFlashLimitConfig;
		}
		
		/// <summary>
		/// 获取 O表-null.TbFlashBaseConfig配置
		/// </summary>
		public cfg.Other.TbFlashBaseConfig GetTbFlashBaseConfig()
		{
		    if (TbFlashBaseConfig != null)
		    {
		        return TbFlashBaseConfig;
		    }

		    // other_tbflashbaseconfig. A null here does not stop the sale or limit tables from
		    // loading.
		    var buffer = loadConfigByte("other_tbflashbaseconfig");
		    if (buffer==null) return null;

		    //R_商会基础表
		    
		    TbFlashBaseConfig = new cfg.Other.TbFlashBaseConfig(buffer);
		    return TbFlashBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物羁绊配置.TbPetBondListConfig配置
		/// </summary>
		public cfg.Pet.TbPetBondListConfig GetTbPetBondListConfig()
		{
		    if (TbPetBondListConfig != null)
		    {
		        return TbPetBondListConfig;
		    }

		    // pet_tbpetbondlistconfig. In direct-read mode it is taken from the ExcelGeneral or
		    // ExcelGeneral_L directory.
		    var buffer = loadConfigByte("pet_tbpetbondlistconfig");
		    if (buffer==null) return null;

		    //R_宠物羁绊列表
		    
		    TbPetBondListConfig = new cfg.Pet.TbPetBondListConfig(buffer);
		    return TbPetBondListConfig;
		}
		
		/// <summary>
		/// 获取 A表-约愿盒.TbDrawBoxWishBaseConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishBaseConfig GetTbDrawBoxWishBaseConfig()
		{
		    if (TbDrawBoxWishBaseConfig != null)
		    {
		        return TbDrawBoxWishBaseConfig;
		    }

		    // active_tbdrawboxwishbaseconfig. The five pool tables and the six DiffCost tables
		    // below each have their own key.
		    var buffer = loadConfigByte("active_tbdrawboxwishbaseconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishBaseConfig = new cfg.Active.TbDrawBoxWishBaseConfig(buffer);
		    return TbDrawBoxWishBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-confTinyPool.TbDrawBoxWishTinyPoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishTinyPoolConfig GetTbDrawBoxWishTinyPoolConfig()
		{
		    if (TbDrawBoxWishTinyPoolConfig != null)
		    {
		        return TbDrawBoxWishTinyPoolConfig;
		    }

		    // active_tbdrawboxwishtinypoolconfig. Pool tables are read lazily, so an unused pool
		    // is never loaded.
		    var buffer = loadConfigByte("active_tbdrawboxwishtinypoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishTinyPoolConfig = new cfg.Active.TbDrawBoxWishTinyPoolConfig(buffer);
		    return TbDrawBoxWishTinyPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-confHopePool.TbDrawBoxWishHopePoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishHopePoolConfig GetTbDrawBoxWishHopePoolConfig()
		{
		    if (TbDrawBoxWishHopePoolConfig != null)
		    {
		        return TbDrawBoxWishHopePoolConfig;
		    }

		    // active_tbdrawboxwishhopepoolconfig, loaded independently of the tiny pool.
		    var buffer = loadConfigByte("active_tbdrawboxwishhopepoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishHopePoolConfig = new cfg.Active.TbDrawBoxWishHopePoolConfig(buffer);
		    return TbDrawBoxWishHopePoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-confKeyPool.TbDrawBoxWishKeyPoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishKeyPoolConfig GetTbDrawBoxWishKeyPoolConfig()
		{
		    if (TbDrawBoxWishKeyPoolConfig != null)
		    {
		        return TbDrawBoxWishKeyPoolConfig;
		    }

		    // active_tbdrawboxwishkeypoolconfig, cached in its own field.
		    var buffer = loadConfigByte("active_tbdrawboxwishkeypoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishKeyPoolConfig = new cfg.Active.TbDrawBoxWishKeyPoolConfig(buffer);
		    return TbDrawBoxWishKeyPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-confgoldPool.TbDrawBoxWishgoldPoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishgoldPoolConfig GetTbDrawBoxWishgoldPoolConfig()
		{
		    if (TbDrawBoxWishgoldPoolConfig != null)
		    {
		        return TbDrawBoxWishgoldPoolConfig;
		    }

		    // active_tbdrawboxwishgoldpoolconfig. The class name uses a lowercase gold, and the
		    // key does the same.
		    var buffer = loadConfigByte("active_tbdrawboxwishgoldpoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishgoldPoolConfig = new cfg.Active.TbDrawBoxWishgoldPoolConfig(buffer);
		    return TbDrawBoxWishgoldPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-confRedeemMart.TbDrawBoxWishRedeemMartConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishRedeemMartConfig GetTbDrawBoxWishRedeemMartConfig()
		{
		    if (TbDrawBoxWishRedeemMartConfig != null)
		    {
		        return TbDrawBoxWishRedeemMartConfig;
		    }

		    // active_tbdrawboxwishredeemmartconfig, read in bundle mode by this name.
		    var buffer = loadConfigByte("active_tbdrawboxwishredeemmartconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishRedeemMartConfig = new cfg.Active.TbDrawBoxWishRedeemMartConfig(buffer);
		    return TbDrawBoxWishRedeemMartConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDrawBoxWishDiffCostBaseConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishDiffCostBaseConfig GetTbDrawBoxWishDiffCostBaseConfig()
		{
		    if (TbDrawBoxWishDiffCostBaseConfig != null)
		    {
		        return TbDrawBoxWishDiffCostBaseConfig;
		    }

		    // active_tbdrawboxwishdiffcostbaseconfig, a parallel set of tables that adds diffcost
		    // to the key.
		    var buffer = loadConfigByte("active_tbdrawboxwishdiffcostbaseconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishDiffCostBaseConfig = new cfg.Active.TbDrawBoxWishDiffCostBaseConfig(buffer);
		    return TbDrawBoxWishDiffCostBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDrawBoxWishDiffCostTinyPoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishDiffCostTinyPoolConfig GetTbDrawBoxWishDiffCostTinyPoolConfig()
		{
		    if (TbDrawBoxWishDiffCostTinyPoolConfig != null)
		    {
		        return TbDrawBoxWishDiffCostTinyPoolConfig;
		    }

		    // active_tbdrawboxwishdiffcosttinypoolconfig. It is not the same asset as the tiny
		    // pool table without diffcost.
		    var buffer = loadConfigByte("active_tbdrawboxwishdiffcosttinypoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishDiffCostTinyPoolConfig = new cfg.Active.TbDrawBoxWishDiffCostTinyPoolConfig(buffer);
		    return TbDrawBoxWishDiffCostTinyPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDrawBoxWishDiffCostHopePoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishDiffCostHopePoolConfig GetTbDrawBoxWishDiffCostHopePoolConfig()
		{
		    if (TbDrawBoxWishDiffCostHopePoolConfig != null)
		    {
		        return TbDrawBoxWishDiffCostHopePoolConfig;
		    }

		    // active_tbdrawboxwishdiffcosthopepoolconfig, cached separately from the plain hope
		    // pool.
		    var buffer = loadConfigByte("active_tbdrawboxwishdiffcosthopepoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishDiffCostHopePoolConfig = new cfg.Active.TbDrawBoxWishDiffCostHopePoolConfig(buffer);
		    return TbDrawBoxWishDiffCostHopePoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDrawBoxWishDiffCostKeyPoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishDiffCostKeyPoolConfig GetTbDrawBoxWishDiffCostKeyPoolConfig()
		{
		    if (TbDrawBoxWishDiffCostKeyPoolConfig != null)
		    {
		        return TbDrawBoxWishDiffCostKeyPoolConfig;
		    }

		    // active_tbdrawboxwishdiffcostkeypoolconfig. A missing file returns null only for this
		    // table.
		    var buffer = loadConfigByte("active_tbdrawboxwishdiffcostkeypoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishDiffCostKeyPoolConfig = new cfg.Active.TbDrawBoxWishDiffCostKeyPoolConfig(buffer);
		    return TbDrawBoxWishDiffCostKeyPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDrawBoxWishDiffCostgoldPoolConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishDiffCostgoldPoolConfig GetTbDrawBoxWishDiffCostgoldPoolConfig()
		{
		    if (TbDrawBoxWishDiffCostgoldPoolConfig != null)
		    {
		        return TbDrawBoxWishDiffCostgoldPoolConfig;
		    }

		    // active_tbdrawboxwishdiffcostgoldpoolconfig, with the lowercase gold kept from the
		    // class name.
		    var buffer = loadConfigByte("active_tbdrawboxwishdiffcostgoldpoolconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishDiffCostgoldPoolConfig = new cfg.Active.TbDrawBoxWishDiffCostgoldPoolConfig(buffer);
		    return TbDrawBoxWishDiffCostgoldPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbDrawBoxWishDiffCostRedeemMartConfig配置
		/// </summary>
		public cfg.Active.TbDrawBoxWishDiffCostRedeemMartConfig GetTbDrawBoxWishDiffCostRedeemMartConfig()
		{
		    if (TbDrawBoxWishDiffCostRedeemMartConfig != null)
		    {
		        return TbDrawBoxWishDiffCostRedeemMartConfig;
		    }

		    // active_tbdrawboxwishdiffcostredeemmartconfig, the last of the DiffCost group.
		    var buffer = loadConfigByte("active_tbdrawboxwishdiffcostredeemmartconfig");
		    if (buffer==null) return null;

		    TbDrawBoxWishDiffCostRedeemMartConfig = new cfg.Active.TbDrawBoxWishDiffCostRedeemMartConfig(buffer);
		    return TbDrawBoxWishDiffCostRedeemMartConfig;
		}
		
		/// <summary>
		/// 获取 A表-有个性的自拍照像.TbFiveCharConfig配置
		/// </summary>
		public cfg.Active.TbFiveCharConfig GetTbFiveCharConfig()
		{
		    if (TbFiveCharConfig != null)
		    {
		        return TbFiveCharConfig;
		    }

		    // active_tbfivecharconfig. The three pool tables below use the active_tbfivechar
		    // prefix.
		    var buffer = loadConfigByte("active_tbfivecharconfig");
		    if (buffer==null) return null;

		    TbFiveCharConfig = new cfg.Active.TbFiveCharConfig(buffer);
		    return TbFiveCharConfig;
		}
		
		/// <summary>
		/// 获取 A表-微笑抽奖.TbFiveCharTinyPoolConfig配置
		/// </summary>
		public cfg.Active.TbFiveCharTinyPoolConfig GetTbFiveCharTinyPoolConfig()
		{
		    if (TbFiveCharTinyPoolConfig != null)
		    {
		        return TbFiveCharTinyPoolConfig;
		    }

		    // active_tbfivechartinypoolconfig. It is independent of the draw box tiny pool.
		    var buffer = loadConfigByte("active_tbfivechartinypoolconfig");
		    if (buffer==null) return null;

		    TbFiveCharTinyPoolConfig = new cfg.Active.TbFiveCharTinyPoolConfig(buffer);
		    return TbFiveCharTinyPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-大笑抽奖.TbFiveCharHopePoolConfig配置
		/// </summary>
		public cfg.Active.TbFiveCharHopePoolConfig GetTbFiveCharHopePoolConfig()
		{
		    if (TbFiveCharHopePoolConfig != null)
		    {
		        return TbFiveCharHopePoolConfig;
		    }

		    // active_tbfivecharhopepoolconfig, loaded only when first asked for.
		    var buffer = loadConfigByte("active_tbfivecharhopepoolconfig");
		    if (buffer==null) return null;

		    TbFiveCharHopePoolConfig = new cfg.Active.TbFiveCharHopePoolConfig(buffer);
		    return TbFiveCharHopePoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-酷炫抽奖.TbFiveCharKeyPoolConfig配置
		/// </summary>
		public cfg.Active.TbFiveCharKeyPoolConfig GetTbFiveCharKeyPoolConfig()
		{
		    if (TbFiveCharKeyPoolConfig != null)
		    {
		        return TbFiveCharKeyPoolConfig;
		    }

		    // active_tbfivecharkeypoolconfig. It stays cached until Reset or OnDestroy.
		    var buffer = loadConfigByte("active_tbfivecharkeypoolconfig");
		    if (buffer==null) return null;

		    TbFiveCharKeyPoolConfig = new cfg.Active.TbFiveCharKeyPoolConfig(buffer);
		    return TbFiveCharKeyPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-遗落宝藏活动.TbLegacyOfTheLostBaseConfig配置
		/// </summary>
		public cfg.Active.TbLegacyOfTheLostBaseConfig GetTbLegacyOfTheLostBaseConfig()
		{
		    if (TbLegacyOfTheLostBaseConfig != null)
		    {
		        return TbLegacyOfTheLostBaseConfig;
		    }

		    // active_tblegacyofthelostbaseconfig. The rank, pool and rand tables below are
		    // separate keys.
		    var buffer = loadConfigByte("active_tblegacyofthelostbaseconfig");
		    if (buffer==null) return null;

		    TbLegacyOfTheLostBaseConfig = new cfg.Active.TbLegacyOfTheLostBaseConfig(buffer);
		    return TbLegacyOfTheLostBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-遗落宝藏排行榜配置.TbLegacyOfTheLostRankConfig配置
		/// </summary>
		public cfg.Active.TbLegacyOfTheLostRankConfig GetTbLegacyOfTheLostRankConfig()
		{
		    if (TbLegacyOfTheLostRankConfig != null)
		    {
		        return TbLegacyOfTheLostRankConfig;
		    }

		    // active_tblegacyofthelostrankconfig, resolved to a .bytes file of the same name in
		    // direct-read mode.
		    var buffer = loadConfigByte("active_tblegacyofthelostrankconfig");
		    if (buffer==null) return null;

		    //R_遗落宝藏排行榜配置

		    TbLegacyOfTheLostRankConfig = new cfg.Active.TbLegacyOfTheLostRankConfig(buffer);
		    return TbLegacyOfTheLostRankConfig;
		}
		
		/// <summary>
		/// 获取 A表-遗落宝藏稀有池配置.TbLegacyOfTheLostPoolConfig配置
		/// </summary>
		public cfg.Active.TbLegacyOfTheLostPoolConfig GetTbLegacyOfTheLostPoolConfig()
		{
		    if (TbLegacyOfTheLostPoolConfig != null)
		    {
		        return TbLegacyOfTheLostPoolConfig;
		    }

		    // active_tblegacyofthelostpoolconfig. A null here does not affect the rank table.
		    var buffer = loadConfigByte("active_tblegacyofthelostpoolconfig");
		    if (buffer==null) return null;

		    //R_遗落宝藏稀有池配置

		    TbLegacyOfTheLostPoolConfig = new cfg.Active.TbLegacyOfTheLostPoolConfig(buffer);
		    return TbLegacyOfTheLostPoolConfig;
		}
		
		/// <summary>
		/// 获取 A表-遗落宝藏稀有抽奖.TbLegacyOfTheLostRandConfig配置
		/// </summary>
		public cfg.Active.TbLegacyOfTheLostRandConfig GetTbLegacyOfTheLostRandConfig()
		{
		    if (TbLegacyOfTheLostRandConfig != null)
		    {
		        return TbLegacyOfTheLostRandConfig;
		    }

		    // active_tblegacyofthelostrandconfig, cached in its own field.
		    var buffer = loadConfigByte("active_tblegacyofthelostrandconfig");
		    if (buffer==null) return null;

		    TbLegacyOfTheLostRandConfig = new cfg.Active.TbLegacyOfTheLostRandConfig(buffer);
		    return TbLegacyOfTheLostRandConfig;
		}
		
		/// <summary>
		/// 获取 A表-活动-铲宝藏.TbShovelForTreasureBaseConfig配置
		/// </summary>
		public cfg.Active.TbShovelForTreasureBaseConfig GetTbShovelForTreasureBaseConfig()
		{
		    if (TbShovelForTreasureBaseConfig != null)
		    {
		        return TbShovelForTreasureBaseConfig;
		    }

		    // active_tbshovelfortreasurebaseconfig. The treasure table below is read under its own
		    // key.
		    var buffer = loadConfigByte("active_tbshovelfortreasurebaseconfig");
		    if (buffer==null) return null;

		    TbShovelForTreasureBaseConfig = new cfg.Active.TbShovelForTreasureBaseConfig(buffer);
		    return TbShovelForTreasureBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-铲宝藏奖励配置.TbShovelForTreasureTreasureConfig配置
		/// </summary>
		public cfg.Active.TbShovelForTreasureTreasureConfig GetTbShovelForTreasureTreasureConfig()
		{
		    if (TbShovelForTreasureTreasureConfig != null)
		    {
		        return TbShovelForTreasureTreasureConfig;
		    }

		    // active_tbshovelfortreasuretreasureconfig. The doubled word in the class name appears
		    // in the key too.
		    var buffer = loadConfigByte("active_tbshovelfortreasuretreasureconfig");
		    if (buffer==null) return null;

		    TbShovelForTreasureTreasureConfig = new cfg.Active.TbShovelForTreasureTreasureConfig(buffer);
		    return TbShovelForTreasureTreasureConfig;
		}
		
		/// <summary>
		/// 获取 T表-交易类型配置表.TbTradeTypeConfig配置
		/// </summary>
		public cfg.Trade.TbTradeTypeConfig GetTbTradeTypeConfig()
		{
		    if (TbTradeTypeConfig != null)
		    {
		        return TbTradeTypeConfig;
		    }

		    // trade_tbtradetypeconfig, the first of the cfg.Trade tables with the trade_ prefix.
		    var buffer = loadConfigByte("trade_tbtradetypeconfig");
		    if (buffer==null) return null;

		    TbTradeTypeConfig = new cfg.Trade.TbTradeTypeConfig(buffer);
		    return TbTradeTypeConfig;
		}
		
		/// <summary>
		/// 获取 T表-交易子类型配置表.TbTradeSubTypeConfig配置
		/// </summary>
		public cfg.Trade.TbTradeSubTypeConfig GetTbTradeSubTypeConfig()
		{
		    if (TbTradeSubTypeConfig != null)
		    {
		        return TbTradeSubTypeConfig;
		    }

		    // trade_tbtradesubtypeconfig. Callers joining type and subtype need both accessors to
		    // return non-null.
		    var buffer = loadConfigByte("trade_tbtradesubtypeconfig");
		    if (buffer==null) return null;

		    TbTradeSubTypeConfig = new cfg.Trade.TbTradeSubTypeConfig(buffer);
		    return TbTradeSubTypeConfig;
		}
		
		/// <summary>
		/// 获取 T表-交易物品白名单配置表.TbTradeItemWhiteListConfig配置
		/// </summary>
		public cfg.Trade.TbTradeItemWhiteListConfig GetTbTradeItemWhiteListConfig()
		{
		    if (TbTradeItemWhiteListConfig != null)
		    {
		        return TbTradeItemWhiteListConfig;
		    }

		    // trade_tbtradeitemwhitelistconfig. The pet whitelist is a separate asset.
		    var buffer = loadConfigByte("trade_tbtradeitemwhitelistconfig");
		    if (buffer==null) return null;

		    TbTradeItemWhiteListConfig = new cfg.Trade.TbTradeItemWhiteListConfig(buffer);
		    return TbTradeItemWhiteListConfig;
		}
		
		/// <summary>
		/// 获取 T表-交易宠物白名单配置表.TbTradePetWhiteListConfig配置
		/// </summary>
		public cfg.Trade.TbTradePetWhiteListConfig GetTbTradePetWhiteListConfig()
		{
		    if (TbTradePetWhiteListConfig != null)
		    {
		        return TbTradePetWhiteListConfig;
		    }

		    // trade_tbtradepetwhitelistconfig, loaded independently of the item whitelist.
		    var buffer = loadConfigByte("trade_tbtradepetwhitelistconfig");
		    if (buffer==null) return null;

		    //R_交易宠物白名单
		    
		    TbTradePetWhiteListConfig = new cfg.Trade.TbTradePetWhiteListConfig(buffer);
		    return TbTradePetWhiteListConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-交易街基础表.TbTradeStreetBaseConfig配置
		/// </summary>
		public cfg.Trade.TbTradeStreetBaseConfig GetTbTradeStreetBaseConfig()
		{
		    if (TbTradeStreetBaseConfig != null)
		    {
		        return TbTradeStreetBaseConfig;
		    }

		    // trade_tbtradestreetbaseconfig. The summary uses a different group label, but the
		    // namespace Trade gives the trade_ prefix.
		    var buffer = loadConfigByte("trade_tbtradestreetbaseconfig");
		    if (buffer==null) return null;

		    TbTradeStreetBaseConfig = new cfg.Trade.TbTradeStreetBaseConfig(buffer);
		    return TbTradeStreetBaseConfig;
		}
		
		/// <summary>
		/// 获取 T表-交易街通知图标.TbTradeStreetImageConfig配置
		/// </summary>
		public cfg.Trade.TbTradeStreetImageConfig GetTbTradeStreetImageConfig()
		{
		    if (TbTradeStreetImageConfig != null)
		    {
		        return TbTradeStreetImageConfig;
		    }

		    // trade_tbtradestreetimageconfig, read in bundle mode by this name.
		    var buffer = loadConfigByte("trade_tbtradestreetimageconfig");
		    if (buffer==null) return null;

		    TbTradeStreetImageConfig = new cfg.Trade.TbTradeStreetImageConfig(buffer);
		    return TbTradeStreetImageConfig;
		}
		
		/// <summary>
		/// 获取 T表-null.TbTradeStreetNoStallsConfig配置
		/// </summary>
		public cfg.Trade.TbTradeStreetNoStallsConfig GetTbTradeStreetNoStallsConfig()
		{
		    if (TbTradeStreetNoStallsConfig != null)
		    {
		        return TbTradeStreetNoStallsConfig;
		    }

		    // trade_tbtradestreetnostallsconfig. It stays cached after the first load.
		    var buffer = loadConfigByte("trade_tbtradestreetnostallsconfig");
		    if (buffer==null) return null;

		    TbTradeStreetNoStallsConfig = new cfg.Trade.TbTradeStreetNoStallsConfig(buffer);
		    return TbTradeStreetNoStallsConfig;
		}
		
		/// <summary>
		/// 获取 Co表-通用配置表.TbCommonConfig配置
		/// </summary>
		public cfg.Common.TbCommonConfig GetTbCommonConfig()
		{
		    if (TbCommonConfig != null)
		    {
		        return TbCommonConfig;
		    }

		    // common_tbcommonconfig, the only table in cfg.Common here; its prefix is common_.
		    var buffer = loadConfigByte("common_tbcommonconfig");
		    if (buffer==null) return null;

		    TbCommonConfig = new cfg.Common.TbCommonConfig(buffer);
		    return TbCommonConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbLuckRocketsBaseConfig配置
		/// </summary>
		public cfg.Active.TbLuckRocketsBaseConfig GetTbLuckRocketsBaseConfig()
		{
		    if (TbLuckRocketsBaseConfig != null)
		    {
		        return TbLuckRocketsBaseConfig;
		    }

		    // active_tbluckrocketsbaseconfig. The pool table below is a separate load.
		    var buffer = loadConfigByte("active_tbluckrocketsbaseconfig");
		    if (buffer==null) return null;

		    TbLuckRocketsBaseConfig = new cfg.Active.TbLuckRocketsBaseConfig(buffer);
		    return TbLuckRocketsBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-幸运火箭.TbLuckRocketsPoolConfig配置
		/// </summary>
		public cfg.Active.TbLuckRocketsPoolConfig GetTbLuckRocketsPoolConfig()
		{
		    if (TbLuckRocketsPoolConfig != null)
		    {
		        return TbLuckRocketsPoolConfig;
		    }

		    // active_tbluckrocketspoolconfig. It is independent of the base table.
		    var buffer = loadConfigByte("active_tbluckrocketspoolconfig");
		    if (buffer==null) return null;

		    TbLuckRocketsPoolConfig = new cfg.Active.TbLuckRocketsPoolConfig(buffer);
		    return TbLuckRocketsPoolConfig;
		}
		
		/// <summary>
		/// 获取 O表-动画变色配置.TbAnimChangeColor配置
		/// </summary>
		public cfg.Other.TbAnimChangeColor GetTbAnimChangeColor()
		{
		    if (TbAnimChangeColor != null)
		    {
		        return TbAnimChangeColor;
		    }

		    // other_tbanimchangecolor. The type name has no Config suffix, and the key ends where
		    // the class name does.
		    var buffer = loadConfigByte("other_tbanimchangecolor");
		    if (buffer==null) return null;

		    TbAnimChangeColor = new cfg.Other.TbAnimChangeColor(buffer);
		    return TbAnimChangeColor;
		}
		
		/// <summary>
		/// 获取 O表-音效配置.TbAcousticConfig配置
		/// </summary>
		public cfg.Other.TbAcousticConfig GetTbAcousticConfig()
		{
		    if (TbAcousticConfig != null)
		    {
		        return TbAcousticConfig;
		    }

		    // other_tbacousticconfig. In direct-read mode it resolves under the directory chosen
		    // in OnInit.
		    var buffer = loadConfigByte("other_tbacousticconfig");
		    if (buffer==null) return null;

		    TbAcousticConfig = new cfg.Other.TbAcousticConfig(buffer);
		    return TbAcousticConfig;
		}
		
		/// <summary>
		/// 获取 O表-null.TbAnimSeConfig配置
		/// </summary>
		public cfg.Other.TbAnimSeConfig GetTbAnimSeConfig()
		{
		    if (TbAnimSeConfig != null)
		    {
		        return TbAnimSeConfig;
		    }

		    // other_tbanimseconfig. It is separate from actor_tbseconfig, which lives in
		    // cfg.Actor.
		    var buffer = loadConfigByte("other_tbanimseconfig");
		    if (buffer==null) return null;

		    TbAnimSeConfig = new cfg.Other.TbAnimSeConfig(buffer);
		    return TbAnimSeConfig;
		}
		
		/// <summary>
		/// 获取 B表-流程战斗基础配置表.TbBattleProcBaseConfig配置
		/// </summary>
		public cfg.Battle.TbBattleProcBaseConfig GetTbBattleProcBaseConfig()
		{
		    if (TbBattleProcBaseConfig != null)
		    {
		        return TbBattleProcBaseConfig;
		    }

		    // battle_tbbattleprocbaseconfig. The drop table below is a separate key.
		    var buffer = loadConfigByte("battle_tbbattleprocbaseconfig");
		    if (buffer==null) return null;

		    TbBattleProcBaseConfig = new cfg.Battle.TbBattleProcBaseConfig(buffer);
		    return TbBattleProcBaseConfig;
		}
		
		/// <summary>
		/// 获取 B表-流程战斗奖励配置表.TbBattleProcDropConfig配置
		/// </summary>
		public cfg.Battle.TbBattleProcDropConfig GetTbBattleProcDropConfig()
		{
		    if (TbBattleProcDropConfig != null)
		    {
		        return TbBattleProcDropConfig;
		    }

		    // battle_tbbattleprocdropconfig, cached on its own.
		    var buffer = loadConfigByte("battle_tbbattleprocdropconfig");
		    if (buffer==null) return null;

		    TbBattleProcDropConfig = new cfg.Battle.TbBattleProcDropConfig(buffer);
		    return TbBattleProcDropConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-装备强化基础表.TbEquipForceBaseConfig配置
		/// </summary>
		public cfg.Item.TbEquipForceBaseConfig GetTbEquipForceBaseConfig()
		{
		    if (TbEquipForceBaseConfig != null)
		    {
		        return TbEquipForceBaseConfig;
		    }

		    // item_tbequipforcebaseconfig. The limit, cost, attr rand and attr pool tables below
		    // each have their own key.
		    var buffer = loadConfigByte("item_tbequipforcebaseconfig");
		    if (buffer==null) return null;

		    TbEquipForceBaseConfig = new cfg.Item.TbEquipForceBaseConfig(buffer);
		    return TbEquipForceBaseConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-装备强化等级上限表.TbEquipForceLimitConfig配置
		/// </summary>
		public cfg.Item.TbEquipForceLimitConfig GetTbEquipForceLimitConfig()
		{
		    if (TbEquipForceLimitConfig != null)
		    {
		        return TbEquipForceLimitConfig;
		    }

		    // item_tbequipforcelimitconfig. A missing file returns null only for this table.
		    var buffer = loadConfigByte("item_tbequipforcelimitconfig");
		    if (buffer==null) return null;

		    TbEquipForceLimitConfig = new cfg.Item.TbEquipForceLimitConfig(buffer);
		    return TbEquipForceLimitConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-装备强化消费配置表.TbEquipForceCostConfig配置
		/// </summary>
		public cfg.Item.TbEquipForceCostConfig GetTbEquipForceCostConfig()
		{
		    if (TbEquipForceCostConfig != null)
		    {
		        return TbEquipForceCostConfig;
		    }

		    // item_tbequipforcecostconfig, read whole into memory before parsing.
		    var buffer = loadConfigByte("item_tbequipforcecostconfig");
		    if (buffer==null) return null;

		    TbEquipForceCostConfig = new cfg.Item.TbEquipForceCostConfig(buffer);
		    return TbEquipForceCostConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-装备属性随机表.TbEquipForceAttrRandConfig配置
		/// </summary>
		public cfg.Item.TbEquipForceAttrRandConfig GetTbEquipForceAttrRandConfig()
		{
		    if (TbEquipForceAttrRandConfig != null)
		    {
		        return TbEquipForceAttrRandConfig;
		    }

		    // item_tbequipforceattrrandconfig, loaded only on first request.
		    var buffer = loadConfigByte("item_tbequipforceattrrandconfig");
		    if (buffer==null) return null;

		    TbEquipForceAttrRandConfig = new cfg.Item.TbEquipForceAttrRandConfig(buffer);
		    return TbEquipForceAttrRandConfig;
		}
		
		/// <summary>
		/// 获取 Tb表-装备属性基础表.TbEquipForceAttrPoolConfig配置
		/// </summary>
		public cfg.Item.TbEquipForceAttrPoolConfig GetTbEquipForceAttrPoolConfig()
		{
		    if (TbEquipForceAttrPoolConfig != null)
		    {
		        return TbEquipForceAttrPoolConfig;
		    }

		    // item_tbequipforceattrpoolconfig. It stays cached until destroyTable.
		    var buffer = loadConfigByte("item_tbequipforceattrpoolconfig");
		    if (buffer==null) return null;

		    TbEquipForceAttrPoolConfig = new cfg.Item.TbEquipForceAttrPoolConfig(buffer);
		    return TbEquipForceAttrPoolConfig;
		}
		
		/// <summary>
		/// 获取 O表-组队地图白名单配置.TbTeamMapWhiteConfig配置
		/// </summary>
		public cfg.Team.TbTeamMapWhiteConfig GetTbTeamMapWhiteConfig()
		{
		    if (TbTeamMapWhiteConfig != null)
		    {
		        return TbTeamMapWhiteConfig;
		    }

		    // team_tbteammapwhiteconfig. The summary uses a different group label, but the
		    // namespace Team gives the team_ prefix.
		    var buffer = loadConfigByte("team_tbteammapwhiteconfig");
		    if (buffer==null) return null;

		    TbTeamMapWhiteConfig = new cfg.Team.TbTeamMapWhiteConfig(buffer);
		    return TbTeamMapWhiteConfig;
		}
		
		/// <summary>
		/// 获取 O表-组队地图黑名单配置.TbTeamMapBlackConfig配置
		/// </summary>
		public cfg.Team.TbTeamMapBlackConfig GetTbTeamMapBlackConfig()
		{
		    if (TbTeamMapBlackConfig != null)
		    {
		        return TbTeamMapBlackConfig;
		    }

		    // team_tbteammapblackconfig, separate from the white list above.
		    var buffer = loadConfigByte("team_tbteammapblackconfig");
		    if (buffer==null) return null;

		    TbTeamMapBlackConfig = new cfg.Team.TbTeamMapBlackConfig(buffer);
		    return TbTeamMapBlackConfig;
		}
		
		/// <summary>
		/// 获取 O表-组队地图安全区配置.TbTeamMapSafeConfig配置
		/// </summary>
		public cfg.Team.TbTeamMapSafeConfig GetTbTeamMapSafeConfig()
		{
		    if (TbTeamMapSafeConfig != null)
		    {
		        return TbTeamMapSafeConfig;
		    }

		    // team_tbteammapsafeconfig, cached in its own field.
		    var buffer = loadConfigByte("team_tbteammapsafeconfig");
		    if (buffer==null) return null;

		    TbTeamMapSafeConfig = new cfg.Team.TbTeamMapSafeConfig(buffer);
		    return TbTeamMapSafeConfig;
		}
		
		/// <summary>
		/// 获取 A表-曾经的家族战.TbFamilyBattleBaseConfig配置
		/// </summary>
		public cfg.Active.TbFamilyBattleBaseConfig GetTbFamilyBattleBaseConfig()
		{
		    if (TbFamilyBattleBaseConfig != null)
		    {
		        return TbFamilyBattleBaseConfig;
		    }

		    // active_tbfamilybattlebaseconfig. The new base table below is a different asset,
		    // active_tbfamilybattlenewbaseconfig.
		    var buffer = loadConfigByte("active_tbfamilybattlebaseconfig");
		    if (buffer==null) return null;

		    TbFamilyBattleBaseConfig = new cfg.Active.TbFamilyBattleBaseConfig(buffer);
		    return TbFamilyBattleBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-家族战.TbFamilyBattleNewBaseConfig配置
		/// </summary>
		public cfg.Active.TbFamilyBattleNewBaseConfig GetTbFamilyBattleNewBaseConfig()
		{
		    if (TbFamilyBattleNewBaseConfig != null)
		    {
		        return TbFamilyBattleNewBaseConfig;
		    }

		    // active_tbfamilybattlenewbaseconfig. Loading one base table does not load the other.
		    var buffer = loadConfigByte("active_tbfamilybattlenewbaseconfig");
		    if (buffer==null) return null;

		    TbFamilyBattleNewBaseConfig = new cfg.Active.TbFamilyBattleNewBaseConfig(buffer);
		    return TbFamilyBattleNewBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbFamilyBattleLandsListConfig配置
		/// </summary>
		public cfg.Active.TbFamilyBattleLandsListConfig GetTbFamilyBattleLandsListConfig()
		{
		    if (TbFamilyBattleLandsListConfig != null)
		    {
		        return TbFamilyBattleLandsListConfig;
		    }

		    // active_tbfamilybattlelandslistconfig, read under the active_ prefix although it
		    // concerns family battles.
		    var buffer = loadConfigByte("active_tbfamilybattlelandslistconfig");
		    if (buffer==null) return null;

		    TbFamilyBattleLandsListConfig = new cfg.Active.TbFamilyBattleLandsListConfig(buffer);
		    return TbFamilyBattleLandsListConfig;
		}
		
		/// <summary>
		/// 获取 A表-家族战配置.TbFamilyBattleTimerListConfig配置
		/// </summary>
		public cfg.Active.TbFamilyBattleTimerListConfig GetTbFamilyBattleTimerListConfig()
		{
		    if (TbFamilyBattleTimerListConfig != null)
		    {
		        return TbFamilyBattleTimerListConfig;
		    }

		    // active_tbfamilybattletimerlistconfig. It resolves to a .bytes file of the same name
		    // in direct-read mode.
		    var buffer = loadConfigByte("active_tbfamilybattletimerlistconfig");
		    if (buffer==null) return null;
		    
		    TbFamilyBattleTimerListConfig = new cfg.Active.TbFamilyBattleTimerListConfig(buffer);
		    return TbFamilyBattleTimerListConfig;
		}
		
		/// <summary>
		/// 获取 A表-.TbFamilyBattleTalkListConfig配置
		/// </summary>
		public cfg.Active.TbFamilyBattleTalkListConfig GetTbFamilyBattleTalkListConfig()
		{
		    if (TbFamilyBattleTalkListConfig != null)
		    {
		        return TbFamilyBattleTalkListConfig;
		    }

		    // active_tbfamilybattletalklistconfig, loaded independently of the timer list.
		    var buffer = loadConfigByte("active_tbfamilybattletalklistconfig");
		    if (buffer==null) return null;

		    TbFamilyBattleTalkListConfig = new cfg.Active.TbFamilyBattleTalkListConfig(buffer);
		    return TbFamilyBattleTalkListConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbBlindBoxBaseConfig配置
		/// </summary>
		public cfg.Active.TbBlindBoxBaseConfig GetTbBlindBoxBaseConfig()
		{
		    if (TbBlindBoxBaseConfig != null)
		    {
		        return TbBlindBoxBaseConfig;
		    }

		    // active_tbblindboxbaseconfig. The pool table below is separate.
		    var buffer = loadConfigByte("active_tbblindboxbaseconfig");
		    if (buffer==null) return null;

		    TbBlindBoxBaseConfig = new cfg.Active.TbBlindBoxBaseConfig(buffer);
		    return TbBlindBoxBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-盲盒.TbBlindBoxPoolConfig配置
		/// </summary>
		public cfg.Active.TbBlindBoxPoolConfig GetTbBlindBoxPoolConfig()
		{
		    if (TbBlindBoxPoolConfig != null)
		    {
		        return TbBlindBoxPoolConfig;
		    }

		    // active_tbblindboxpoolconfig. It is cached until Reset or OnDestroy.
		    var buffer = loadConfigByte("active_tbblindboxpoolconfig");
		    if (buffer==null) return null;

		    TbBlindBoxPoolConfig = new cfg.Active.TbBlindBoxPoolConfig(buffer);
		    return TbBlindBoxPoolConfig;
		}
		
		/// <summary>
		/// 获取 P表-null.TbPetRideConfig配置
		/// </summary>
		public cfg.Pet.TbPetRideConfig GetTbPetRideConfig()
		{
		    if (TbPetRideConfig != null)
		    {
		        return TbPetRideConfig;
		    }

		    // pet_tbpetrideconfig. It is separate from other_tbridepetskinconfig, which lives in
		    // cfg.Other.
		    var buffer = loadConfigByte("pet_tbpetrideconfig");
		    if (buffer==null) return null;

		    //R_宠物骑乘属性配置表
		    
		    TbPetRideConfig = new cfg.Pet.TbPetRideConfig(buffer);
		    return TbPetRideConfig;
		}
		
		/// <summary>
		/// 获取 P表-祈福配置.TbPrayBaseConfig配置
		/// </summary>
		public cfg.Pet.TbPrayBaseConfig GetTbPrayBaseConfig()
		{
		    if (TbPrayBaseConfig != null)
		    {
		        return TbPrayBaseConfig;
		    }

		    // pet_tbpraybaseconfig. The level, cost, levelup cost and bonus tables below use the
		    // pet_tbpray prefix.
		    var buffer = loadConfigByte("pet_tbpraybaseconfig");
		    if (buffer==null) return null;

		    TbPrayBaseConfig = new cfg.Pet.TbPrayBaseConfig(buffer);
		    return TbPrayBaseConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物祈福等级.TbPrayLevelConfig配置
		/// </summary>
		public cfg.Pet.TbPrayLevelConfig GetTbPrayLevelConfig()
		{
		    if (TbPrayLevelConfig != null)
		    {
		        return TbPrayLevelConfig;
		    }

		    // pet_tbpraylevelconfig, read in bundle mode by this name.
		    var buffer = loadConfigByte("pet_tbpraylevelconfig");
		    if (buffer==null) return null;

		    //R_宠物祈福等级
		    
		    TbPrayLevelConfig = new cfg.Pet.TbPrayLevelConfig(buffer);
		    return TbPrayLevelConfig;
		}
		
		/// <summary>
		/// 获取 P表-祈福消费配置.TbPrayCostConfig配置
		/// </summary>
		public cfg.Pet.TbPrayCostConfig GetTbPrayCostConfig()
		{
		    if (TbPrayCostConfig != null)
		    {
		        return TbPrayCostConfig;
		    }

		    // pet_tbpraycostconfig. It is not the same asset as pet_tbpraylevelupcostconfig below.
		    var buffer = loadConfigByte("pet_tbpraycostconfig");
		    if (buffer==null) return null;

		    //R_祈福消费配置
		    
		    TbPrayCostConfig = new cfg.Pet.TbPrayCostConfig(buffer);
		    return TbPrayCostConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物祈福升级.TbPrayLevelupCostConfig配置
		/// </summary>
		public cfg.Pet.TbPrayLevelupCostConfig GetTbPrayLevelupCostConfig()
		{
		    if (TbPrayLevelupCostConfig != null)
		    {
		        return TbPrayLevelupCostConfig;
		    }

		    // pet_tbpraylevelupcostconfig. The key lowercases Levelup, giving levelupcost.
		    var buffer = loadConfigByte("pet_tbpraylevelupcostconfig");
		    if (buffer==null) return null;

		    //R_祈福升级消费配置
		    
		    TbPrayLevelupCostConfig = new cfg.Pet.TbPrayLevelupCostConfig(buffer);
		    return TbPrayLevelupCostConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物祈福点数.TbPrayPointConfig配置
		/// </summary>
		public cfg.Player.TbPrayPointConfig GetTbPrayPointConfig()
		{
		    if (TbPrayPointConfig != null)
		    {
		        return TbPrayPointConfig;
		    }

		    // player_tbpraypointconfig. It is in cfg.Player, so its key starts with player_ and
		    // not pet_; a file named pet_tbpraypointconfig would not be found.
		    var buffer = loadConfigByte("player_tbpraypointconfig");
		    if (buffer==null) return null;

		    //R_宠物祈福点数
		    
		    TbPrayPointConfig = new cfg.Player.TbPrayPointConfig(buffer);
		    return TbPrayPointConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物祈福奖励配置表.TbPrayBonusConfig配置
		/// </summary>
		public cfg.Pet.TbPrayBonusConfig GetTbPrayBonusConfig()
		{
		    if (TbPrayBonusConfig != null)
		    {
		        return TbPrayBonusConfig;
		    }

		    // pet_tbpraybonusconfig, back in cfg.Pet with the pet_ prefix.
		    var buffer = loadConfigByte("pet_tbpraybonusconfig");
		    if (buffer==null) return null;

		    TbPrayBonusConfig = new cfg.Pet.TbPrayBonusConfig(buffer);
		    return TbPrayBonusConfig;
		}
		
		/// <summary>
		/// 获取 A表-闯塔活动配置表.TbMonsterTowerBaseConfig配置
		/// </summary>
		public cfg.Activity.TbMonsterTowerBaseConfig GetTbMonsterTowerBaseConfig()
		{
		    if (TbMonsterTowerBaseConfig != null)
		    {
		        return TbMonsterTowerBaseConfig;
		    }

		    // activity_tbmonstertowerbaseconfig. The namespace is cfg.Activity, not cfg.Active, so
		    // the prefix is activity_.
		    var buffer = loadConfigByte("activity_tbmonstertowerbaseconfig");
		    if (buffer==null) return null;

		    TbMonsterTowerBaseConfig = new cfg.Activity.TbMonsterTowerBaseConfig(buffer);
		    return TbMonsterTowerBaseConfig;
		}
		
		/// <summary>
		/// 获取 A表-闯塔金币奖励配置表.TbMonsterTowerGoldRewardConfig配置
		/// </summary>
		public cfg.Activity.TbMonsterTowerGoldRewardConfig GetTbMonsterTowerGoldRewardConfig()
		{
		    if (TbMonsterTowerGoldRewardConfig != null)
		    {
		        return TbMonsterTowerGoldRewardConfig;
		    }

		    // activity_tbmonstertowergoldrewardconfig. The crystal reward table below is a
		    // separate key.
		    var buffer = loadConfigByte("activity_tbmonstertowergoldrewardconfig");
		    if (buffer==null) return null;

		    TbMonsterTowerGoldRewardConfig = new cfg.Activity.TbMonsterTowerGoldRewardConfig(buffer);
		    return TbMonsterTowerGoldRewardConfig;
		}
		
		/// <summary>
		/// 获取 A表-闯塔魔晶币配置表.TbMonsterTowerCrystalRewardConfig配置
		/// </summary>
		public cfg.Activity.TbMonsterTowerCrystalRewardConfig GetTbMonsterTowerCrystalRewardConfig()
		{
		    if (TbMonsterTowerCrystalRewardConfig != null)
		    {
		        return TbMonsterTowerCrystalRewardConfig;
		    }

		    // activity_tbmonstertowercrystalrewardconfig, cached on its own.
		    var buffer = loadConfigByte("activity_tbmonstertowercrystalrewardconfig");
		    if (buffer==null) return null;

		    TbMonsterTowerCrystalRewardConfig = new cfg.Activity.TbMonsterTowerCrystalRewardConfig(buffer);
		    return TbMonsterTowerCrystalRewardConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbMonsterTowerMonsterConfig配置
		/// </summary>
		public cfg.Activity.TbMonsterTowerMonsterConfig GetTbMonsterTowerMonsterConfig()
		{
		    if (TbMonsterTowerMonsterConfig != null)
		    {
		        return TbMonsterTowerMonsterConfig;
		    }

		    // activity_tbmonstertowermonsterconfig. The doubled word in the class name appears in
		    // the key too.
		    var buffer = loadConfigByte("activity_tbmonstertowermonsterconfig");
		    if (buffer==null) return null;

		    TbMonsterTowerMonsterConfig = new cfg.Activity.TbMonsterTowerMonsterConfig(buffer);
		    return TbMonsterTowerMonsterConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbMonsterTowerAttrCycleConfig配置
		/// </summary>
		public cfg.Activity.TbMonsterTowerAttrCycleConfig GetTbMonsterTowerAttrCycleConfig()
		{
		    if (TbMonsterTowerAttrCycleConfig != null)
		    {
		        return TbMonsterTowerAttrCycleConfig;
		    }

		    // activity_tbmonstertowerattrcycleconfig, loaded only on first request.
		    var buffer = loadConfigByte("activity_tbmonstertowerattrcycleconfig");
		    if (buffer==null) return null;

		    TbMonsterTowerAttrCycleConfig = new cfg.Activity.TbMonsterTowerAttrCycleConfig(buffer);
		    return TbMonsterTowerAttrCycleConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbMonsterTowerPetAttrConfig配置
		/// </summary>
		public cfg.Activity.TbMonsterTowerPetAttrConfig GetTbMonsterTowerPetAttrConfig()
		{
		    if (TbMonsterTowerPetAttrConfig != null)
		    {
		        return TbMonsterTowerPetAttrConfig;
		    }

		    // activity_tbmonstertowerpetattrconfig, the last of the monster tower tables.
		    var buffer = loadConfigByte("activity_tbmonstertowerpetattrconfig");
		    if (buffer==null) return null;

		    TbMonsterTowerPetAttrConfig = new cfg.Activity.TbMonsterTowerPetAttrConfig(buffer);
		    return TbMonsterTowerPetAttrConfig;
		}
		
		/// <summary>
		/// 获取 S表-系统服务器类型表.TbGameServerTypeConfig配置
		/// </summary>
		public cfg.Sytem.TbGameServerTypeConfig GetTbGameServerTypeConfig()
		{
		    if (TbGameServerTypeConfig != null)
		    {
		        return TbGameServerTypeConfig;
		    }

		    // sytem_tbgameservertypeconfig. The prefix follows the namespace Sytem as it is
		    // spelled.
		    var buffer = loadConfigByte("sytem_tbgameservertypeconfig");
		    if (buffer==null) return null;

		    TbGameServerTypeConfig = new cfg.Sytem.TbGameServerTypeConfig(buffer);
		    return TbGameServerTypeConfig;
		}
		
		/// <summary>
		/// 获取 M表-除魔配置.TbRaidFloorConfig配置
		/// </summary>
		public cfg.Map.TbRaidFloorConfig GetTbRaidFloorConfig()
		{
		    if (TbRaidFloorConfig != null)
		    {
		        return TbRaidFloorConfig;
		    }

		    // map_tbraidfloorconfig, from cfg.Map and keyed with the map_ prefix.
		    var buffer = loadConfigByte("map_tbraidfloorconfig");
		    if (buffer==null) return null;

		    TbRaidFloorConfig = new cfg.Map.TbRaidFloorConfig(buffer);
		    return TbRaidFloorConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族社区.TbFamilyCommunityLevelConfig配置
		/// </summary>
		public cfg.Family.TbFamilyCommunityLevelConfig GetTbFamilyCommunityLevelConfig()
		{
		    if (TbFamilyCommunityLevelConfig != null)
		    {
		        return TbFamilyCommunityLevelConfig;
		    }

		    // family_tbfamilycommunitylevelconfig. The bank, train and institute level tables
		    // below are separate keys.
		    var buffer = loadConfigByte("family_tbfamilycommunitylevelconfig");
		    if (buffer==null) return null;

		    TbFamilyCommunityLevelConfig = new cfg.Family.TbFamilyCommunityLevelConfig(buffer);
		    return TbFamilyCommunityLevelConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族银行.TbFamilyBankLevelConfig配置
		/// </summary>
		public cfg.Family.TbFamilyBankLevelConfig GetTbFamilyBankLevelConfig()
		{
		    if (TbFamilyBankLevelConfig != null)
		    {
		        return TbFamilyBankLevelConfig;
		    }

		    // family_tbfamilybanklevelconfig, cached on its own.
		    var buffer = loadConfigByte("family_tbfamilybanklevelconfig");
		    if (buffer==null) return null;

		    TbFamilyBankLevelConfig = new cfg.Family.TbFamilyBankLevelConfig(buffer);
		    return TbFamilyBankLevelConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族演武场.TbFamilyTrainLevelConfig配置
		/// </summary>
		public cfg.Family.TbFamilyTrainLevelConfig GetTbFamilyTrainLevelConfig()
		{
		    if (TbFamilyTrainLevelConfig != null)
		    {
		        return TbFamilyTrainLevelConfig;
		    }

		    // family_tbfamilytrainlevelconfig. A null here affects only this table.
		    var buffer = loadConfigByte("family_tbfamilytrainlevelconfig");
		    if (buffer==null) return null;

		    TbFamilyTrainLevelConfig = new cfg.Family.TbFamilyTrainLevelConfig(buffer);
		    return TbFamilyTrainLevelConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族研究所.TbFamilyInstituteLevelConfig配置
		/// </summary>
		public cfg.Family.TbFamilyInstituteLevelConfig GetTbFamilyInstituteLevelConfig()
		{
		    if (TbFamilyInstituteLevelConfig != null)
		    {
		        return TbFamilyInstituteLevelConfig;
		    }

		    // family_tbfamilyinstitutelevelconfig, read whole into memory before parsing.
		    var buffer = loadConfigByte("family_tbfamilyinstitutelevelconfig");
		    if (buffer==null) return null;

		    TbFamilyInstituteLevelConfig = new cfg.Family.TbFamilyInstituteLevelConfig(buffer);
		    return TbFamilyInstituteLevelConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族经验捐献奖励.TbFamilyDonateExpAwardConfig配置
		/// </summary>
		public cfg.Family.TbFamilyDonateExpAwardConfig GetTbFamilyDonateExpAwardConfig()
		{
		    if (TbFamilyDonateExpAwardConfig != null)
		    {
		        return TbFamilyDonateExpAwardConfig;
		    }

		    // family_tbfamilydonateexpawardconfig. In direct-read mode it resolves to a .bytes
		    // file of the same name.
		    var buffer = loadConfigByte("family_tbfamilydonateexpawardconfig");
		    if (buffer==null) return null;

		    TbFamilyDonateExpAwardConfig = new cfg.Family.TbFamilyDonateExpAwardConfig(buffer);
		    return TbFamilyDonateExpAwardConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族功能体验表.TbFamilyExperienceConfig配置
		/// </summary>
		public cfg.Family.TbFamilyExperienceConfig GetTbFamilyExperienceConfig()
		{
		    if (TbFamilyExperienceConfig != null)
		    {
		        return TbFamilyExperienceConfig;
		    }

		    // family_tbfamilyexperienceconfig, loaded only on first request.
		    var buffer = loadConfigByte("family_tbfamilyexperienceconfig");
		    if (buffer==null) return null;

		    TbFamilyExperienceConfig = new cfg.Family.TbFamilyExperienceConfig(buffer);
		    return TbFamilyExperienceConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族科技.TbFamilyTechConfig配置
		/// </summary>
		public cfg.Family.TbFamilyTechConfig GetTbFamilyTechConfig()
		{
		    if (TbFamilyTechConfig != null)
		    {
		        return TbFamilyTechConfig;
		    }

		    // family_tbfamilytechconfig. It is separate from the skill_ tech tables.
		    var buffer = loadConfigByte("family_tbfamilytechconfig");
		    if (buffer==null) return null;

		    TbFamilyTechConfig = new cfg.Family.TbFamilyTechConfig(buffer);
		    return TbFamilyTechConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族任务.TbFamilyTaskConfig配置
		/// </summary>
		public cfg.Family.TbFamilyTaskConfig GetTbFamilyTaskConfig()
		{
		    if (TbFamilyTaskConfig != null)
		    {
		        return TbFamilyTaskConfig;
		    }

		    // family_tbfamilytaskconfig, cached until destroyTable clears it.
		    var buffer = loadConfigByte("family_tbfamilytaskconfig");
		    if (buffer==null) return null;

		    TbFamilyTaskConfig = new cfg.Family.TbFamilyTaskConfig(buffer);
		    return TbFamilyTaskConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族活动.TbFamilyActivityConfig配置
		/// </summary>
		public cfg.Family.TbFamilyActivityConfig GetTbFamilyActivityConfig()
		{
		    if (TbFamilyActivityConfig != null)
		    {
		        return TbFamilyActivityConfig;
		    }

		    // family_tbfamilyactivityconfig, read in bundle mode by this name.
		    var buffer = loadConfigByte("family_tbfamilyactivityconfig");
		    if (buffer==null) return null;

		    TbFamilyActivityConfig = new cfg.Family.TbFamilyActivityConfig(buffer);
		    return TbFamilyActivityConfig;
		}
		
		/// <summary>
		/// 获取 F表-家族Boss.TbFamilyBossConfig配置
		/// </summary>
		public cfg.Family.TbFamilyBossConfig GetTbFamilyBossConfig()
		{
		    if (TbFamilyBossConfig != null)
		    {
		        return TbFamilyBossConfig;
		    }

		    // family_tbfamilybossconfig. It is separate from family_tbfamilytrialbossconfig.
		    var buffer = loadConfigByte("family_tbfamilybossconfig");
		    if (buffer==null) return null;

		    TbFamilyBossConfig = new cfg.Family.TbFamilyBossConfig(buffer);
		    return TbFamilyBossConfig;
		}
		
		/// <summary>
		/// 获取 O表-模拟PK.TbModelFlurryPkConfig配置
		/// </summary>
		public cfg.Other.TbModelFlurryPkConfig GetTbModelFlurryPkConfig()
		{
		    if (TbModelFlurryPkConfig != null)
		    {
		        return TbModelFlurryPkConfig;
		    }

		    // other_tbmodelflurrypkconfig. It is in cfg.Other, while the other FlurryPk tables are
		    // in cfg.Battle.
		    var buffer = loadConfigByte("other_tbmodelflurrypkconfig");
		    if (buffer == null) return null;

		    TbModelFlurryPkConfig = new cfg.Other.TbModelFlurryPkConfig(buffer);
		    return TbModelFlurryPkConfig;
		}
		
		/// <summary>
		/// 获取 表-hp池子配置.TbHpPoolItemConfig配置
		/// </summary>
		public cfg.HpFp.TbHpPoolItemConfig GetTbHpPoolItemConfig()
		{
		    if (TbHpPoolItemConfig != null)
		    {
		        return TbHpPoolItemConfig;
		    }

		    // hpfp_tbhppoolitemconfig. The FP pool table below shares the hpfp_ prefix.
		    var buffer = loadConfigByte("hpfp_tbhppoolitemconfig");
		    if (buffer==null) return null;
		    
		    TbHpPoolItemConfig = new cfg.HpFp.TbHpPoolItemConfig(buffer);
		    return TbHpPoolItemConfig;
		}
		
		/// <summary>
		/// 获取 表-Fp池子配置.TbFpPoolItemConfig配置
		/// </summary>
		public cfg.HpFp.TbFpPoolItemConfig GetTbFpPoolItemConfig()
		{
		    if (TbFpPoolItemConfig != null)
		    {
		        return TbFpPoolItemConfig;
		    }

		    // hpfp_tbfppoolitemconfig, cached independently of the HP pool table.
		    var buffer = loadConfigByte("hpfp_tbfppoolitemconfig");
		    if (buffer==null) return null;
		    
		    TbFpPoolItemConfig = new cfg.HpFp.TbFpPoolItemConfig(buffer);
		    return TbFpPoolItemConfig;
		}
		
		/// <summary>
		/// 获取 O表-离线交易.TbOfflineTradeConfig配置
		/// </summary>
		public cfg.Other.TbOfflineTradeConfig GetTbOfflineTradeConfig()
		{
		    if (TbOfflineTradeConfig != null)
		    {
		        return TbOfflineTradeConfig;
		    }

		    // other_tbofflinetradeconfig. It is not part of the trade_ group because it lives in
		    // cfg.Other.
		    var buffer = loadConfigByte("other_tbofflinetradeconfig");
		    if (buffer==null) return null;

		    TbOfflineTradeConfig = new cfg.Other.TbOfflineTradeConfig(buffer);
		    return TbOfflineTradeConfig;
		}
		
		/// <summary>
		/// 获取 P表-宠物回购.TbChoosePetConfig配置
		/// </summary>
		public cfg.Player.TbChoosePetConfig GetTbChoosePetConfig()
		{
		    if (TbChoosePetConfig != null)
		    {
		        return TbChoosePetConfig;
		    }

		    // player_tbchoosepetconfig, keyed with the player_ prefix from cfg.Player.
		    var buffer = loadConfigByte("player_tbchoosepetconfig");
		    if (buffer==null) return null;
		    
		    TbChoosePetConfig = new cfg.Player.TbChoosePetConfig(buffer);
		    return TbChoosePetConfig;
		}
		
		/// <summary>
		/// 获取 B表-.TbAutoBattleNavigationConfig配置
		/// </summary>
		public cfg.Battle.TbAutoBattleNavigationConfig GetTbAutoBattleNavigationConfig()
		{
		    if (TbAutoBattleNavigationConfig != null)
		    {
		        return TbAutoBattleNavigationConfig;
		    }

		    // battle_tbautobattlenavigationconfig, loaded only on first request.
		    var buffer = loadConfigByte("battle_tbautobattlenavigationconfig");
		    if (buffer==null) return null;

		    TbAutoBattleNavigationConfig = new cfg.Battle.TbAutoBattleNavigationConfig(buffer);
		    return TbAutoBattleNavigationConfig;
		}
		
		/// <summary>
		/// 获取 Z表-宠物竞技场基础.TbFlurryPkBaseConfig配置
		/// </summary>
		public cfg.Battle.TbFlurryPkBaseConfig GetTbFlurryPkBaseConfig()
		{
		    if (TbFlurryPkBaseConfig != null)
		    {
		        return TbFlurryPkBaseConfig;
		    }

		    // battle_tbflurrypkbaseconfig. The summary uses a different group label, but the
		    // namespace Battle gives the battle_ prefix.
		    var buffer = loadConfigByte("battle_tbflurrypkbaseconfig");
		    if (buffer==null) return null;

		    //R_竞技场配置表
		    
		    TbFlurryPkBaseConfig = new cfg.Battle.TbFlurryPkBaseConfig(buffer);
		    return TbFlurryPkBaseConfig;
		}
		
		/// <summary>
		/// 获取 Z表-宠物竞技场喊话.TbFlurryPkTalkMapConfig配置
		/// </summary>
		public cfg.Battle.TbFlurryPkTalkMapConfig GetTbFlurryPkTalkMapConfig()
		{
		    if (TbFlurryPkTalkMapConfig != null)
		    {
		        return TbFlurryPkTalkMapConfig;
		    }

		    // battle_tbflurrypktalkmapconfig. It is loaded independently of the base table.
		    var buffer = loadConfigByte("battle_tbflurrypktalkmapconfig");
		    if (buffer==null) return null;

		    //R_竞技场配置表

		    TbFlurryPkTalkMapConfig = new cfg.Battle.TbFlurryPkTalkMapConfig(buffer);
		    return TbFlurryPkTalkMapConfig;
		}
		
		/// <summary>
		/// 获取 Z表-宠物竞技场基础.TbFlurryPkTimerListConfig配置
		/// </summary>
		public cfg.Battle.TbFlurryPkTimerListConfig GetTbFlurryPkTimerListConfig()
		{
		    if (TbFlurryPkTimerListConfig != null)
		    {
		        return TbFlurryPkTimerListConfig;
		    }

		    // battle_tbflurrypktimerlistconfig, cached in its own field.
		    var buffer = loadConfigByte("battle_tbflurrypktimerlistconfig");
		    if (buffer==null) return null;

		    //R_竞技场配置表
		    
		    TbFlurryPkTimerListConfig = new cfg.Battle.TbFlurryPkTimerListConfig(buffer);
		    return TbFlurryPkTimerListConfig;
		}
		
		/// <summary>
		/// 获取 Z表-宠物竞技场排行榜配置表.TbFlurryPkRankListConfig配置
		/// </summary>
		public cfg.Battle.TbFlurryPkRankListConfig GetTbFlurryPkRankListConfig()
		{
		    if (TbFlurryPkRankListConfig != null)
		    {
		        return TbFlurryPkRankListConfig;
		    }

		    // battle_tbflurrypkranklistconfig. It resolves to a .bytes file of the same name in
		    // direct-read mode.
		    var buffer = loadConfigByte("battle_tbflurrypkranklistconfig");
		    if (buffer==null) return null;

		    //R_竞技场排行榜配置表

		    TbFlurryPkRankListConfig = new cfg.Battle.TbFlurryPkRankListConfig(buffer);
		    return TbFlurryPkRankListConfig;
		}
		
		/// <summary>
		/// 获取 B表-世界Boss内测配置表.TbBaseBetaTestBossBattle配置
		/// </summary>
		public cfg.Battle.TbBaseBetaTestBossBattle GetTbBaseBetaTestBossBattle()
		{
		    if (TbBaseBetaTestBossBattle != null)
		    {
		        return TbBaseBetaTestBossBattle;
		    }

		    // battle_tbbasebetatestbossbattle. There is no Config suffix, so the key ends in
		    // bossbattle.
		    var buffer = loadConfigByte("battle_tbbasebetatestbossbattle");
		    if (buffer==null) return null;

		    TbBaseBetaTestBossBattle = new cfg.Battle.TbBaseBetaTestBossBattle(buffer);
		    return TbBaseBetaTestBossBattle;
		}
		
		/// <summary>
		/// 获取 B表-世界Boss配置表.TbBossBetaTestBossBattle配置
		/// </summary>
		public cfg.Battle.TbBossBetaTestBossBattle GetTbBossBetaTestBossBattle()
		{
		    if (TbBossBetaTestBossBattle != null)
		    {
		        return TbBossBetaTestBossBattle;
		    }

		    // battle_tbbossbetatestbossbattle, a separate asset from the base table above.
		    var buffer = loadConfigByte("battle_tbbossbetatestbossbattle");
		    if (buffer==null) return null;

		    TbBossBetaTestBossBattle = new cfg.Battle.TbBossBetaTestBossBattle(buffer);
		    return TbBossBetaTestBossBattle;
		}
		
		/// <summary>
		/// 获取 B表-世界Boss伤害系数配置表.TbBattleBetaTestBossBattle配置
		/// </summary>
		public cfg.Battle.TbBattleBetaTestBossBattle GetTbBattleBetaTestBossBattle()
		{
		    if (TbBattleBetaTestBossBattle != null)
		    {
		        return TbBattleBetaTestBossBattle;
		    }

		    // battle_tbbattlebetatestbossbattle. The doubled battle in the class name appears in
		    // the key too.
		    var buffer = loadConfigByte("battle_tbbattlebetatestbossbattle");
		    if (buffer==null) return null;

		    TbBattleBetaTestBossBattle = new cfg.Battle.TbBattleBetaTestBossBattle(buffer);
		    return TbBattleBetaTestBossBattle;
		}
		
		/// <summary>
		/// 获取 S表-职业血脉配置.TbJobsAncestryConfig配置
		/// </summary>
		public cfg.Skill.TbJobsAncestryConfig GetTbJobsAncestryConfig()
		{
		    if (TbJobsAncestryConfig != null)
		    {
		        return TbJobsAncestryConfig;
		    }

		    // skill_tbjobsancestryconfig, separate from skill_tbjobsconfig.
		    var buffer = loadConfigByte("skill_tbjobsancestryconfig");
		    if (buffer==null) return null;

		    TbJobsAncestryConfig = new cfg.Skill.TbJobsAncestryConfig(buffer);
		    return TbJobsAncestryConfig;
		}
		
		/// <summary>
		/// 获取 表-GenBoxRateConfig配置.TbGenBoxRateConfig配置
		/// </summary>
		public cfg.Map.TbGenBoxRateConfig GetTbGenBoxRateConfig()
		{
		    if (TbGenBoxRateConfig != null)
		    {
		        return TbGenBoxRateConfig;
		    }

		    // map_tbgenboxrateconfig, from cfg.Map, read in bundle mode by this name.
		    var buffer = loadConfigByte("map_tbgenboxrateconfig");
		    if (buffer==null) return null;

		    TbGenBoxRateConfig = new cfg.Map.TbGenBoxRateConfig(buffer);
		    return TbGenBoxRateConfig;
		}
		
		/// <summary>
		/// 获取 A表-集卡活动.TbCollectActivityCardAwardConfig配置
		/// </summary>
		public cfg.Active.TbCollectActivityCardAwardConfig GetTbCollectActivityCardAwardConfig()
		{
		    if (TbCollectActivityCardAwardConfig != null)
		    {
		        return TbCollectActivityCardAwardConfig;
		    }

		    // active_tbcollectactivitycardawardconfig. The other award table below is a separate
		    // key.
		    var buffer = loadConfigByte("active_tbcollectactivitycardawardconfig");
		    if (buffer==null) return null;

		    TbCollectActivityCardAwardConfig = new cfg.Active.TbCollectActivityCardAwardConfig(buffer);
		    return TbCollectActivityCardAwardConfig;
		}
		
		/// <summary>
		/// 获取 A表-null.TbCollectActivityCardOtherAwardConfig配置
		/// </summary>
		public cfg.Active.TbCollectActivityCardOtherAwardConfig GetTbCollectActivityCardOtherAwardConfig()
		{
		    if (TbCollectActivityCardOtherAwardConfig != null)
		    {
		        return TbCollectActivityCardOtherAwardConfig;
		    }

		    // active_tbcollectactivitycardotherawardconfig, the last accessor. Like every accessor
		    // above, it caches only a successful load.
		    var buffer = loadConfigByte("active_tbcollectactivitycardotherawardconfig");
		    if (buffer==null) return null;

		    TbCollectActivityCardOtherAwardConfig = new cfg.Active.TbCollectActivityCardOtherAwardConfig(buffer);
		    return TbCollectActivityCardOtherAwardConfig;
		}

	    /// <summary>
	    /// Sets each table field back to null so that the next accessor call reads and parses the
	    /// table again. It leaves res, the direct-read settings, the bundle path fields and
	    /// dicHeaddressConfig as they are. OnDestroy and Reset call it.
	    /// </summary>
	    private void destroyTable()
	    {
		    
	        // The lines follow the order of the field list. A table field left out of this method
	        // would keep its old instance across a Reset.
	        TbStudySkillConfig = null;
	
	
	        TbSkillConfig = null;
	
	
	        TbTechConfig = null;
	
	
	        TbAccessoryConfig = null;
	
	
	        TbChatBoxConfig = null;
	
	
	        TbCollectionConfig = null;
	
	
	        TbGmCommandConfig = null;
	
	
	        TbGmMainConfig = null;
	
	
	        TbGmPetEffectConfig = null;
	
	
	        TbGmHeaddressConfig = null;
	
	
	        TbWarpConfig = null;
	
	
	        TbWorldMapConfig = null;
	
	
	        TbWorldMapInfoConfig = null;
	
	
	        TbMapInfoConfig = null;
	
	
	        TbMapDayNightConfig = null;
	
	
	        TbNpcMirrorConfig = null;
	
	
	        TbPefectPetMatConfig = null;
	
	
	        TbPetMatConfig = null;
	
	
	        TbSeConfig = null;
	
	
	        TbBgmConfig = null;
	
	
	        TbMissionCheckConfig = null;
	
	
	        TbMissionInfoConfig = null;
	
	
	        TbMissionMainConfig = null;
	
	
	        TbMissionStepInfoConfig = null;
	
	
	        TbRaceRelationshipConfig = null;
	
	
	        TbNamePreConfig = null;
	
	
	        TbNameMidConfig = null;
	
	
	        TbNameEndConfig = null;
	
	
	        TbHpMpPoolNoticeConfig = null;
	
	
	        TbItemConfig = null;
	
	
	        TbItemTypeConfig = null;
	
	
	        TbItemResourceConfig = null;
	
	
	        TbCurrencyTypeConfig = null;
	
	
	        TbPetMutationHeloConfig = null;
	
	
	        TbPetRandAttrRateConfig = null;
	
	
	        TbFrameColorConfig = null;
	
	
	        TbAnimatorMirrorConfig = null;
	
	
	        TbChannelConfig = null;
	
	
	        TbHaloConfig = null;
	
	
	        TbRoadLampConfig = null;
	
	
	        TbAnimationOffectConfig = null;
	
	
	        TbTitleBackgroundWidthConfig = null;
	
	
	        TbMapBgmConfig = null;
	
	
	        TbBeStrongerMainConfig = null;
	
	
	        TbBeStrongerSubConfig = null;
	
	
	        TbWindowsTipsConfig = null;
	
	
	        TbBeStrongerConfig = null;
	
	
	        TbStrategyMainConfig = null;
	
	
	        TbStrategySubConfig = null;
	
	
	        TbTrustBaseConfig = null;
	
	
	        TbTrustRandItemConfig = null;
	
	
	        TbTrustRandPetConfig = null;
	
	
	        TbTrustTaskNpcConfig = null;
	
	
	        TbGlobConfig = null;
	
	
	        TbAreaBaseConfig = null;
	
	
	        TbHeaddressFrameConfig = null;
	
	
	        TbModelChangeFrameConfig = null;
	
	
	        TbRidePetSkinConfig = null;
	
	
	        TbRoleHaloConfig = null;
	
	
	        TbRoleBankBaseConfig = null;
	
	
	        TbRoleBankNpcListConfig = null;
	
	
	        TbAccountBankBaseConfig = null;
	
	
	        TbPetBookConfig = null;
	
	
	        TbBattleWatchConfig = null;
	
	
	        TbRecipeInfoDescConfig = null;
	
	
	        TbRecipeBestItemConfig = null;
	
	
	        TbCommEnemyConfig = null;
	
	
	        TbEnemyTalkConfig = null;
	
	
	        TbCommEnemyBaseConfig = null;
	
	
	        TbEnemyGroupConfig = null;
	
	
	        TbEnemyAIConfig = null;
	
	
	        TbPetTypesNameConfig = null;
	
	
	        TbCommTechConfig = null;
	
	
	        TbCommSkillConfig = null;
	
	
	        TbSkillExpConfig = null;
	
	
	        TbSkillLvConfig = null;
	
	
	        TbTechAreaConfig = null;
	
	
	        TbJobsConfig = null;
	
	
	        TbMsgConfig = null;
	
	
	        TbNpcConfig = null;
	
	
	        TbBossNpcConfig = null;
	
	
	        TbLuaNpcConfig = null;
	
	
	        TbShipHarborBaseConfig = null;
	
	
	        TbHarborMapConfig = null;
	
	
	        TbShipMapConfig = null;
	
	
	        TbEncountConfig = null;
	
	
	        TbDungeonEncountConfig = null;
	
	
	        TbMapEffectConfig = null;
	
	
	        TbDungeonConfig = null;
	
	
	        TbNewMapSetConfig = null;
	
	
	        TbTitleMapConfig = null;
	
	
	        TbTitleGetsConfig = null;
	
	
	        TbExpConfig = null;
	
	
	        TbRechargeBaseConfig = null;
	
	
	        TbRechargeConfig = null;
	
	
	        TbRechargeShopConfig = null;
	
	
	        TbPetskySonCountConfig = null;
	
	
	        TbPetResetPriceConfig = null;
	
	
	        TbPetResetBaseConfig = null;
	
	
	        TbPetResetRateConfig = null;
	
	
	        TbPetDamageConfig = null;
	
	
	        TbPetAttributeBounsConfig = null;
	
	
	        TbPetAdvAttrBaseConfig = null;
	
	
	        TbPetAdvAttrAListConfig = null;
	
	
	        TbPetAdvAttrAPoolConfig = null;
	
	
	        TbPetPotentialBaseConfig = null;
	
	
	        TbPetPotentialAttrConfig = null;
	
	
	        TbVipCardConfig = null;
	
	
	        TbAdvVipCardConfig = null;
	
	
	        TbNew7DayScoreAwardConfig = null;
	
	
	        TbNew7DayDayTaskInfoConfig = null;
	
	
	        TbDailyActivityAwardConfig = null;
	
	
	        TbDailyActivityTaskConfig = null;
	
	
	        TbDailyActivityTaskTypeBaseConfig = null;
	
	
	        TbCommonRewardConfig = null;
	
	
	        TbDungeonEnterConfig = null;
	
	
	        TbPetSacrificeBaseConfig = null;
	
	
	        TbPetSoltRandPoolConfig = null;
	
	
	        TbPetJKPoolListConfig = null;
	
	
	        TbPetYKPoolListConfig = null;
	
	
	        TbPetPKPoolListConfig = null;
	
	
	        TbPetDrowPoolListConfig = null;
	
	
	        TbFirstRechargeConfig = null;
	
	
	        TbTotalRechargeBaseConfig = null;
	
	
	        TbTotalRechargeConfig = null;
	
	
	        TbInvestConfig = null;
	
	
	        TbLayerBoxBaseConfig = null;
	
	
	        TbLayerBoxLayerConfig = null;
	
	
	        TbEasterEggBaseConfig = null;
	
	
	        TbEasterEggLayerConfig = null;
	
	
	        TbEasterEggShopConfig = null;
	
	
	        TbFamilyExpandConfig = null;
	
	
	        TbFamilyBaseConfig = null;
	
	
	        TbFamilyLevelConfig = null;
	
	
	        TbFamilyTrialPublicConfig = null;
	
	
	        TbFamilyTrialMemberConfig = null;
	
	
	        TbFamilyBrawlConfig = null;
	
	
	        TbFamilyTrialBossConfig = null;
	
	
	        TbFruityBoxBaseConfig = null;
	
	
	        TbFruityBoxFruityConfig = null;
	
	
	        TbFruityBoxLuckyConfig = null;
	
	
	        TbFruityBoxLayoutConfig = null;
	
	
	        TbFruityBoxShopConfig = null;
	
	
	        TbGemBaseConfig = null;
	
	
	        TbGemLvIdsConfig = null;
	
	
	        TbGemCostConfig = null;
	
	
	        TbMagicDamageBaseConfig = null;
	
	
	        TbMagicDamageCalConfig = null;
	
	
	        TbApexBaseConfig = null;
	
	
	        TbApexWeekRankConfig = null;
	
	
	        TbApexSeadRankConfig = null;
	
	
	        TbApexShopConfig = null;
	
	
	        TbCivilianBaseConfig = null;
	
	
	        TbCivilianWeekRankConfig = null;
	
	
	        TbCivilianSeadRankConfig = null;
	
	
	        TbCivilianShopConfig = null;
	
	
	        TbCivilianPetLimitConfig = null;
	
	
	        TbShareBaseConfig = null;
	
	
	        TbShareRankConfig = null;
	
	
	        TbFlashSaleConfig = null;
	
	
	        TbFlashLimitConfig = null;
	
	
	        TbFlashBaseConfig = null;
	
	
	        TbPetBondListConfig = null;
	
	
	        TbDrawBoxWishBaseConfig = null;
	
	
	        TbDrawBoxWishTinyPoolConfig = null;
	
	
	        TbDrawBoxWishHopePoolConfig = null;
	
	
	        TbDrawBoxWishKeyPoolConfig = null;
	
	
	        TbDrawBoxWishgoldPoolConfig = null;
	
	
	        TbDrawBoxWishRedeemMartConfig = null;
	
	
	        TbDrawBoxWishDiffCostBaseConfig = null;
	
	
	        TbDrawBoxWishDiffCostTinyPoolConfig = null;
	
	
	        TbDrawBoxWishDiffCostHopePoolConfig = null;
	
	
	        TbDrawBoxWishDiffCostKeyPoolConfig = null;
	
	
	        TbDrawBoxWishDiffCostgoldPoolConfig = null;
	
	
	        TbDrawBoxWishDiffCostRedeemMartConfig = null;
	
	
	        TbFiveCharConfig = null;
	
	
	        TbFiveCharTinyPoolConfig = null;
	
	
	        TbFiveCharHopePoolConfig = null;
	
	
	        TbFiveCharKeyPoolConfig = null;
	
	
	        TbLegacyOfTheLostBaseConfig = null;
	
	
	        TbLegacyOfTheLostRankConfig = null;
	
	
	        TbLegacyOfTheLostPoolConfig = null;
	
	
	        TbLegacyOfTheLostRandConfig = null;
	
	
	        TbShovelForTreasureBaseConfig = null;
	
	
	        TbShovelForTreasureTreasureConfig = null;
	
	
	        TbTradeTypeConfig = null;
	
	
	        TbTradeSubTypeConfig = null;
	
	
	        TbTradeItemWhiteListConfig = null;
	
	
	        TbTradePetWhiteListConfig = null;
	
	
	        TbTradeStreetBaseConfig = null;
	
	
	        TbTradeStreetImageConfig = null;
	
	
	        TbTradeStreetNoStallsConfig = null;
	
	
	        TbCommonConfig = null;
	
	
	        TbLuckRocketsBaseConfig = null;
	
	
	        TbLuckRocketsPoolConfig = null;
	
	
	        TbAnimChangeColor = null;
	
	
	        TbAcousticConfig = null;
	
	
	        TbAnimSeConfig = null;
	
	
	        TbBattleProcBaseConfig = null;
	
	
	        TbBattleProcDropConfig = null;
	
	
	        TbEquipForceBaseConfig = null;
	
	
	        TbEquipForceLimitConfig = null;
	
	
	        TbEquipForceCostConfig = null;
	
	
	        TbEquipForceAttrRandConfig = null;
	
	
	        TbEquipForceAttrPoolConfig = null;
	
	
	        TbTeamMapWhiteConfig = null;
	
	
	        TbTeamMapBlackConfig = null;
	
	
	        TbTeamMapSafeConfig = null;
	
	
	        TbFamilyBattleBaseConfig = null;
	
	
	        TbFamilyBattleNewBaseConfig = null;
	
	
	        TbFamilyBattleLandsListConfig = null;
	
	
	        TbFamilyBattleTimerListConfig = null;
	
	
	        TbFamilyBattleTalkListConfig = null;
	
	
	        TbBlindBoxBaseConfig = null;
	
	
	        TbBlindBoxPoolConfig = null;
	
	
	        TbPetRideConfig = null;
	
	
	        TbPrayBaseConfig = null;
	
	
	        TbPrayLevelConfig = null;
	
	
	        TbPrayCostConfig = null;
	
	
	        TbPrayLevelupCostConfig = null;
	
	
	        TbPrayPointConfig = null;
	
	
	        TbPrayBonusConfig = null;
	
	
	        TbMonsterTowerBaseConfig = null;
	
	
	        TbMonsterTowerGoldRewardConfig = null;
	
	
	        TbMonsterTowerCrystalRewardConfig = null;
	
	
	        TbMonsterTowerMonsterConfig = null;
	
	
	        TbMonsterTowerAttrCycleConfig = null;
	
	
	        TbMonsterTowerPetAttrConfig = null;
	
	
	        TbGameServerTypeConfig = null;
	
	
	        TbRaidFloorConfig = null;
	
	
	        TbFamilyCommunityLevelConfig = null;
	
	
	        TbFamilyBankLevelConfig = null;
	
	
	        TbFamilyTrainLevelConfig = null;
	
	
	        TbFamilyInstituteLevelConfig = null;
	
	
	        TbFamilyDonateExpAwardConfig = null;
	
	
	        TbFamilyExperienceConfig = null;
	
	
	        TbFamilyTechConfig = null;
	
	
	        TbFamilyTaskConfig = null;
	
	
	        TbFamilyActivityConfig = null;
	
	
	        TbFamilyBossConfig = null;
	
	
	        TbModelFlurryPkConfig = null;
	
	
	        TbHpPoolItemConfig = null;
	
	
	        TbFpPoolItemConfig = null;
	
	
	        TbOfflineTradeConfig = null;
	
	
	        TbChoosePetConfig = null;
	
	
	        TbAutoBattleNavigationConfig = null;
	
	
	        TbFlurryPkBaseConfig = null;
	
	
	        TbFlurryPkTalkMapConfig = null;
	
	
	        TbFlurryPkTimerListConfig = null;
	
	
	        TbFlurryPkRankListConfig = null;
	
	
	        TbBaseBetaTestBossBattle = null;
	
	
	        TbBossBetaTestBossBattle = null;
	
	
	        TbBattleBetaTestBossBattle = null;
	
	
	        TbJobsAncestryConfig = null;
	
	
	        TbGenBoxRateConfig = null;
	
	
	        TbCollectActivityCardAwardConfig = null;
	
	
	        // Last field cleared; a new table field needs a line here too.
	        TbCollectActivityCardOtherAwardConfig = null;
	
	    }
	    
	    #region 管理器生命周期
	    /// <summary>
	    /// Bundle handle for the config tables, assigned in OnInit. It stays null when the bundle
	    /// is not found, which makes every bundle-mode load return null.
	    /// </summary>
	    private Resource res = null;
	    /// <summary>
	    /// Set only in OnInit when the marker file exists, and never set back to false in this
	    /// class.
	    /// </summary>
	    private bool isDirectRead = false; //是否从创意工坊配表目录直读
	    /// <summary>
	    /// Directory of loose table files used in direct-read mode: DataPath + /ExcelGeneral or
	    /// DataPath + /ExcelGeneral_L.
	    /// </summary>
	    private string directReadPathRoot = null;
	    /// <summary>
	    /// Format string with {0} for the table key. For the key item_tbitemconfig on the advanced
	    /// version it gives Assets/Res/Config/ExcelGeneral/item_tbitemconfig.bytes.
	    /// </summary>
	    private string excelConfigResPath;//从AB文件夹读到的路径
	    /// <summary>
	    /// Bundle file name, built in OnInit from the lowercased MD5 of a fixed name plus .b.
	    /// </summary>
	    private string excelConfigABName;//ab包名

	    /// <summary>
	    /// Sets up reading before any table is loaded. It chooses direct-file or bundle reading,
	    /// picks the advanced or light table set, and loads and references the config bundle.
	    /// base.OnInit runs first, before any of this.
	    /// </summary>
	    protected override void OnInit()
	    {
	        Log.DebugHigh("ConfigManager：开始初始化~！");
	        base.OnInit();
		    
	        // Direct read depends only on a marker file under FileUtil.DataPath. The bundle below
	        // is still loaded either way, but loadConfigByte reads from it only when isDirectRead
	        // is false.
	        if (System.IO.File.Exists(FileUtil.DataPath + "我要读取配表"))
	        {
	            isDirectRead = true;
	        }

	        // Picks one of two parallel table sets, ExcelGeneral for the advanced version and
	        // ExcelGeneral_L otherwise. The same choice applies to the resource path, the
	        // direct-read directory and the bundle name, so the three always refer to the same
	        // set.
	        if (AppManager.IsAdvancedVerSion)
	        {
	            excelConfigResPath = "Assets/Res/Config/ExcelGeneral/{0}.bytes";
	            directReadPathRoot = FileUtil.DataPath + "/ExcelGeneral";
	            // The bundle name is FileUtil.GetStrMd5 of "excelconfig", lowercased, with .b
	            // appended; the light branch hashes "excelconfig_l" instead.
	            excelConfigABName = $"{FileUtil.GetStrMd5("excelconfig", true).ToLower()}.b";
	        }
	        else
	        {
		        excelConfigResPath = "Assets/Res/Config/ExcelGeneral_L/{0}.bytes";
		        directReadPathRoot = FileUtil.DataPath + "/ExcelGeneral_L";
		        excelConfigABName = $"{FileUtil.GetStrMd5("excelconfig_l", true).ToLower()}.b";
            }

	        // Loads the bundle by the name just built. AddReference runs only for a non-null res,
	        // and OnDestroy calls SubReference under the same check, so the two calls stay paired.
	        res = ResourceManager.Instance.LoadResByABName(excelConfigABName);
	        if (res != null)
	        {
	            res.AddReference();
	        }
	        else
	        {
	            // A missing bundle is only logged. res stays null, so in bundle mode
	            // loadConfigByte returns null and every accessor returns null instead of throwing.
	            Log.Error($"没有找到配置文件AB：{excelConfigABName}");
	        }
	    }
	    
	    /// <summary>
	    /// Empty override: a disconnect keeps the cached tables and the bundle reference.
	    /// </summary>
	    protected override void OnDisConnect(){}
	    
	    /// <summary>
	    /// Releases the bundle reference taken in OnInit, then drops all cached tables. res is set
	    /// to null, so a second OnDestroy skips SubReference instead of calling it twice.
	    /// </summary>
	    protected override void OnDestroy()
	    {
	        if (res != null)
	        { 
	            res.SubReference();
	        }
	        
	        res = null;
	        destroyTable();
	    }
	    
	    
	    #endregion

	    /// <summary>
	    /// Returns the raw bytes for one table key wrapped in a ByteBuf, or null when nothing was
	    /// found. Direct-read mode reads {directReadPathRoot}/{fileName}.bytes from disk; bundle
	    /// mode reads the TextAsset named fileName from res. Every GetTbXxx accessor goes through
	    /// here, and the method is public, so other code can read a table's bytes without caching
	    /// them.
	    /// </summary>
	    public ByteBuf loadConfigByte(string fileName)
	    {
	        // Calls the base class's Init before any field set in OnInit is read. Without
	        // initialization isDirectRead would still be false and res null, so every read would
	        // fail in bundle mode.
	        Init();
	        byte[] buffer = null;
	        
		    //directReadPathRoot 直读配表路径
		    if (isDirectRead)
	        {
	            // Example: on the advanced version with the key map_tbwarpconfig, the path is
	            // FileUtil.DataPath + /ExcelGeneral/map_tbwarpconfig.bytes.
	            string configFile = $"{directReadPathRoot}/{fileName}.bytes";
	            if (System.IO.File.Exists(configFile))
	            {
	                // Reads the whole file. Errors while reading a file that exists are not caught
	                // here and reach the accessor's caller.
	                buffer = System.IO.File.ReadAllBytes(configFile);
	            }
	            else
	            {
	                // A missing file is logged with its full path and buffer stays null, so the
	                // accessor returns null and leaves its field empty.
	                Log.Error($"Can't find config file:{configFile}");
	            }
	        }
		    else
		    {
			    // A bundle that failed to load returns null at once, with no per-table log line;
			    // OnInit has already logged the failure once.
			    if (res == null) return null;
			    
			    // The asset is looked up by the bare key, with no folder and no .bytes extension,
			    // which differs from the file name used in direct-read mode.
			    TextAsset configAsset = res.GetAsset<TextAsset>(fileName);
			    //资源中获取直接用的AB里面的文件名
			    if (configAsset != null)
			    {
				    // TextAsset.bytes gives the asset's raw contents, which are wrapped below the
				    // same way as bytes read from disk.
				    buffer = configAsset.bytes;
			    }
			    else
			    {
				    // A key that is not in the bundle is logged, and the method falls through to
				    // return null.
				    Log.Error($"Can't find config:{fileName} in Config AB...");
			    }
		    }
	        
	        if (buffer!=null)
	        {
	            // Both sources end here, so table constructors see the same ByteBuf input
	            // whichever mode supplied the bytes.
	            return new ByteBuf(buffer);
	        }

	        // Null covers every failure: missing file, missing asset and missing bundle. Callers
	        // cannot tell these cases apart from the return value.
	        return null;
	    }
	    
	    #region 获取表

	    /// <summary>
	    /// Index from a row's Grano value, cast to uint, to its HeaddressFrameConfig row. It stays
	    /// null until the first GetHeaddressFrameConfig call and is built only once.
	    /// </summary>
	    private Dictionary<uint,cfg.Other.HeaddressFrameConfig> dicHeaddressConfig;

	    /// <summary>
	    /// 获取头饰配置
	    /// </summary>
	    public cfg.Other.HeaddressFrameConfig GetHeaddressFrameConfig(uint accessoryAnimId)
	    {
		    
		    //第一次使用缓存头饰配置
		    if (dicHeaddressConfig == null)
		    {
			    // The dictionary is created before the table is read, so it counts as built from
			    // here on and the loop below runs only on this first call.
			    dicHeaddressConfig = new Dictionary<uint, cfg.Other.HeaddressFrameConfig>();
			    // Goes through the cached accessor, so the table is loaded here if nothing has
			    // loaded it yet.
			    var tbHeaddressFrameConfig = GetTbHeaddressFrameConfig();
			    for (int i = 0, c = tbHeaddressFrameConfig.DataList.Count; i < c; i++)
			    {
				    var tempConfig = tbHeaddressFrameConfig.DataList[i];
				    // The indexer overwrites earlier entries with the same key. With rows A and
				    // then B both having Grano 5, looking up 5 returns B.
				    dicHeaddressConfig[(uint)tempConfig.Grano] = tempConfig;
			    }
		    }

		    // TryGetValue makes an unknown id return null instead of throwing. Calling with 7 when
		    // no row has Grano 7 returns null.
		    if (dicHeaddressConfig.TryGetValue(accessoryAnimId,out var result))
		    {
			    return result;
		    }

		    return null;
	    }

	    #endregion

	    /// <summary>
	    /// 重置配置
	    /// </summary>
	    public void Reset()
	    {
		    // Drops only the cached tables. res, the direct-read choice and the bundle reference
		    // stay as they are, so later accessor calls reload from the same source chosen in
		    // OnInit.
		    destroyTable();
	    }
	}

	
	
}
