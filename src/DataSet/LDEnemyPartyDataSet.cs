/*
 * Closes LDDataSetBase over itself and EnemyPartyDataSet, adding no members.
 */
namespace DataSet
{
	public class LDEnemyPartyDataSet : LDDataSetBase<LDEnemyPartyDataSet, EnemyPartyDataSet> {}
}
