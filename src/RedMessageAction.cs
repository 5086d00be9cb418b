using System;
using System.Reflection;

/// <summary>
/// The listeners of the red-dot nodes: one field a node (or a group of nodes that share one),
/// each told (lit, index) when its node is recomputed.
/// </summary>
public class RedMessageAction
{
    /// <summary>
    /// One field per node. A plain assignment replaces every listener on that node, while += adds
    /// one alongside the others.
    /// </summary>
    public Action<bool, int> onActionGetNew;
    public Action<bool, int> onActivityNew;
    public Action<bool, int> onActivityNewAddChargeNew;
    public Action<bool, int> onActivityNewAddCostNew;
    public Action<bool, int> onActivityNewLimitBuyNew;
    public Action<bool, int> onActivityNewLimitTimeActivityNew;
    public Action<bool, int> onActivityNewLuckMoneyNew;
    public Action<bool, int> onActivityNewMoneyBowlNew;
    public Action<bool, int> onActivityNewNew;
    public Action<bool, int> onActivityNewOnePieceBuyNew;
    public Action<bool, int> onActivityNewPowerGiftNew;
    public Action<bool, int> OnActivityNewPuzzleNew;
    public Action<bool, int> OnActivityNewRankListNew;
    public Action<bool, int> onActivityNewServerSignNew;
    public Action<bool, int> onActivityPlanDaySignNew;
    public Action<bool, int> onActivityPlanEggNew;
    public Action<bool, int> OnActSevenNew;
    public Action<bool, int> onArtifactActiveNew;
    public Action<bool, int> onArtifactInputBuyNew;
    public Action<bool, int> onArtifactInputMaxNew;
    public Action<bool, int> onArtifactInputNew;
    public Action<bool, int> onArtifactNew;
    public Action<bool, int> OnArtifactUpgradeNew;
    public Action<bool, int> OnArtifactWishNew;
    public Action<bool, int> onBagCardCallNew;
    public Action<bool, int> onBagCardNew;
    public Action<bool, int> onBagMaterialNew;
    public Action<bool, int> onBagNew;
    public Action<bool, int> onCardDrawNew;
    public Action<bool, int> onCardEquipNew;
    public Action<bool, int> onCardHeroNew;
    public Action<bool, int> onCardsNew;
    public Action<bool, int> onCardTimeNew;
    public Action<bool, int> onChatGuildBossNew;
    public Action<bool, int> onChatNew;
    public Action<bool, int> onChatNoticeNew;
    public Action<bool, int> onChatPrivateNew;
    public Action<bool, int> onChatSysNew;
    public Action<bool, int> onCopyActBoarNew;
    public Action<bool, int> onCopyActChestNew;
    public Action<bool, int> onCopyActGoblinNew;
    public Action<bool, int> onCopyActLadderNew;
    public Action<bool, int> onCopyActMagicNew;
    public Action<bool, int> onCopyActMosterNew;
    public Action<bool, int> onCopyActNew;
    public Action<bool, int> onCopyActTherestNew;
    public Action<bool, int> onCopyActTowerGetWeeksAwardsNew;
    public Action<bool, int> onCopyActTowerGetWeeksNew;
    public Action<bool, int> onCopyActTowerNew;
    public Action<bool, int> onCopyActTowerSweepNew;
    public Action<bool, int> OnCopyActWorldBossApplyBattleNew;
    public Action<bool, int> OnCopyActWorldBossApplyNew;
    public Action<bool, int> OnCopyActWorldBossApplyRecordNew;
    public Action<bool, int> OnCopyActWorldBossNew;
    public Action<bool, int> OnCopyActWorldBossTimesNew;
    public Action<bool, int> onFarmNew;
    public Action<bool, int> onFirstChargeNew;
    public Action<bool, int> onGuideStrengthenNew;
    public Action<bool, int> onGuildChatGLineNew;
    public Action<bool, int> onGuildChatNew;
    public Action<bool, int> onGuildGameBattleBatingNew;
    public Action<bool, int> onGuildGameBattleEmptyNew;
    public Action<bool, int> onGuildGameBattleNew;
    public Action<bool, int> onGuildGameGuessNew;
    public Action<bool, int> onGuildGameManitoNew;
    public Action<bool, int> onGuildGameNew;
    public Action<bool, int> onGuildGameWorldBossNew;
    public Action<bool, int> onGuildInfoBoxNew;
    public Action<bool, int> onGuildInfoNew;
    public Action<bool, int> onGuildInfoSignNew;
    public Action<bool, int> onGuildMemberApplyNew;
    public Action<bool, int> onGuildMemberNew;
    public Action<bool, int> onGuildNew;
    public Action<bool, int> onGuildScienceNew;
    public Action<bool, int> onHeroAddFightPowerNew;
    public Action<bool, int> onHeroNew;
    public Action<bool, int> onHeroRuneNew;
    public Action<bool, int> onLadderRecordNew;
    public Action<bool, int> onMaidFreeForGiftNew;
    public Action<bool, int> onMaidFreeHighGiftNew;
    public Action<bool, int> onMaidFreeSuperGiftNew;
    public Action<bool, int> onMaidNew;
    public Action<bool, int> onMaidNewNew;
    public Action<bool, int> onMaidOutGetAward;
    public Action<bool, int> onMaidOutNew;
    public Action<bool, int> onMaidOutOneKeyNew;
    public Action<bool, int> onMaidOutRecordNew;
    public Action<bool, int> onMailNew;
    public Action<bool, int> onMenuSocialNumNew;
    public Action<bool, int> onMenuNew;
    public Action<bool, int> onMenuRideHatchNew;
    public Action<bool, int> onMenuRideNew;
    public Action<bool, int> onMenuRideRiseNew;
    public Action<bool, int> onMenuSocialMakeFriendNew;
    public Action<bool, int> onMenuSocialNew;
    public Action<bool, int> onMenuSocialOneKeySendNew;
    public Action<bool, int> onMenuSocialRequestNew;
    public Action<bool, int> onMenuSocialFlowerRecordNew;
    public Action<bool, int> onMenuSocialFlowerRecordPage1New;
    public Action<bool, int> onMenuSocialFlowerRecordPage99New;
    public Action<bool, int> onMenuSocialFlowerRecordWeekAwardGetNew;
    public Action<bool, int> onMenuSocialFlowerRecordWeekAwardNew;
    public Action<bool, int> onMenuTitleFlowerNew;
    public Action<bool, int> onMenuTitleNew;
    public Action<bool, int> onMissionNew;
    public Action<bool, int> onMissionNormalNew;
    public Action<bool, int> onMissionReBuyNew;
    public Action<bool, int> onMissionTodayNew;
    public Action<bool, int> onPlanNew;
    public Action<bool, int> onRoleEquipNew;
    public Action<bool, int> onRoleEquipRefineNew;
    public Action<bool, int> onRoleEquipStoneNew;
    public Action<bool, int> onRoleEquipStrengthenNew;
    public Action<bool, int> onRoleNew;
    public Action<bool, int> onRoleOneEquipNew;
    public Action<bool, int> onRoleOneStrengthenNew;
    public Action<bool, int> onRolePropertyGrowNew;
    public Action<bool, int> onRolePropertyNew;
    public Action<bool, int> onRolePropertyTitleNew;
    public Action<bool, int> onRoleUpgradeSkillNew;
    public Action<bool, int> onRoleUpgradeSkillStudyNew;
    public Action<bool, int> onShopLadderNew;
    public Action<bool, int> onShopNew;
    public Action<bool, int> onShopSilverNew;
    public Action<bool, int> onVipNew;

    /// <summary>
    /// Starts with no listener on any node.
    /// </summary>
    public void Init()
    {
        // GetFields returns every public field, static ones included, so any public field added
        // here is reset to null along with these.
        foreach (FieldInfo field in typeof(RedMessageAction).GetFields())
        {
            // Assigning null drops all delegates, including those combined with +=, so each
            // listener must subscribe again afterwards.
            field.SetValue(this, null);
        }
    }

    /// <summary>
    /// Drops every listener.
    /// </summary>
    public void Destroy()
    {
        // Same as Init, because the listeners are all this class holds.
        Init();
    }
}
