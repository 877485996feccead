/// <summary>
/// Status parameter identifiers, named for base attributes, combat stats, elemental attack and
/// resistance, action blocks, rewards and potion effects. STATUS_PARAM_NOT_USE is -1 and
/// STATUS_PARAM_Str is set to 1. Every later member has no explicit value, so each is one more than
/// the member before it. That makes Dex 2, Con 3, and so on up to Invincibility at 78, with
/// STATUS_PARAM_Max at 79, one past the last real member. No member has the value 0. Because the
/// values come from position, inserting or removing a member in the middle changes the number of
/// every member after it.
/// </summary>
public enum STATUS_PARAM_ID : int
{
    STATUS_PARAM_NOT_USE = -1
    ,   STATUS_PARAM_Str = 1
    ,   STATUS_PARAM_Dex
    ,   STATUS_PARAM_Con
    ,   STATUS_PARAM_Wis
    ,   STATUS_PARAM_Int
    ,   STATUS_PARAM_PhyAtk
    ,   STATUS_PARAM_PhyDef
    ,   STATUS_PARAM_PhyCri
    ,   STATUS_PARAM_Eva
    ,   STATUS_PARAM_MaxHp
    ,   STATUS_PARAM_MaxMp
    ,   STATUS_PARAM_MoveSpd
    ,   STATUS_PARAM_AtkSpd
    ,   STATUS_PARAM_PhyHit
    ,   STATUS_PARAM_HpRec
    ,   STATUS_PARAM_MpRec
    ,   STATUS_PARAM_CriRate
    ,   STATUS_PARAM_FireAtk
    ,   STATUS_PARAM_WaterAtk
    ,   STATUS_PARAM_LightAtk
    ,   STATUS_PARAM_NatureAtk
    ,   STATUS_PARAM_DarkAtk
    ,   STATUS_PARAM_FireRes
    ,   STATUS_PARAM_WaterRes
    ,   STATUS_PARAM_LightRes
    ,   STATUS_PARAM_NatureRes
    ,   STATUS_PARAM_DarkRes
    ,   STATUS_PARAM_CannotAllMove
    ,   STATUS_PARAM_CannotAllComboAttack
    ,   STATUS_PARAM_CannotSkill
    ,   STATUS_PARAM_InitCooltime
    ,   STATUS_PARAM_Unbeatable
    ,   STATUS_PARAM_CannotDecreaseHP
    ,   STATUS_PARAM_CannotDecreaseMP
    ,   STATUS_PARAM_CannotIncreaseHP
    ,   STATUS_PARAM_CannotIncreaseMP
    ,   STATUS_PARAM_int_HP
    ,   STATUS_PARAM_int_MP
    ,   STATUS_PARAM_int_HPTic
    ,   STATUS_PARAM_int_MPTic
    ,   STATUS_PARAM_Resurrection
    ,   STATUS_PARAM_Death
    ,   STATUS_PARAM_CannotKnockBack
    ,   STATUS_PARAM_CannotUp
    ,   STATUS_PARAM_CannotDown
    ,   STATUS_PARAM_CannotJump
    ,   STATUS_PARAM_Exp
    ,   STATUS_PARAM_ExpBuff
    ,   STATUS_PARAM_Gold
    ,   STATUS_PARAM_GoldBuff
    ,   STATUS_PARAM_OppositeMove
    ,   STATUS_PARAM_Life
    ,   STATUS_PARAM_Damage
    ,   STATUS_PARAM_Transformation
    ,   STATUS_PARAM_CallSpawner
    ,   STATUS_PARAM_AtkDistance
    ,   STATUS_PARAM_AtkRange
    ,   STATUS_PARAM_CastSpd
    ,   STATUS_PARAM_BackAtkAddCri
    ,   STATUS_PARAM_CounterAddDmgRate
    ,   STATUS_PARAM_Stun
    ,   STATUS_PARAM_WeaponAtk
    ,   STATUS_PARAM_SkillDamage
    ,   STATUS_PARAM_EliteMobDamage
    ,   STATUS_PARAM_AllRes
    ,   STATUS_PARAM_AntiEliteMobDamage
    ,   STATUS_PARAM_UseMp
    ,   STATUS_PARAM_HpPotionEffet
    ,   STATUS_PARAM_MpPotionEffet
    ,   STATUS_PARAM_RecoveryPotionEffet
    ,   STATUS_PARAM_PotionEffet
    ,   STATUS_PARAM_ItemChance
    ,   STATUS_PARAM_ItemLevel
    ,   STATUS_PARAM_AntiDurabilityDecrease
    ,   STATUS_PARAM_MobExp
    ,   STATUS_PARAM_RankScoreBonus
    ,   STATUS_PARAM_SuperArmor
    ,   STATUS_PARAM_Invincibility
    ,   STATUS_PARAM_Max

};
