/// <summary>
/// The outcome of one attack on one target. Damages start at -1 (not computed) until
/// AttackProcess.BattleFormula fills them.
/// </summary>
public class AttackResultInfo
{
	public RuntimeObjectData m_Target = null;
	public bool m_AttackSuccess = false;
	public bool m_BuffEnable = false;
	public bool m_ComboSuccess = false;
	public DAMAGE_TYPE m_DamageType = DAMAGE_TYPE.NO_TARGET;
	public int m_NormalDamage = -1;
	public int m_PrtDamage = -1;
	public PropertiesType m_PropertyType = PropertiesType.eNoting;
}
