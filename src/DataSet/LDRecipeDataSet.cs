/*
 * Closes LDDataSetBase over itself and RecipeDataSet, adding no members.
 */
namespace DataSet
{
	public class LDRecipeDataSet : LDDataSetBase<LDRecipeDataSet, RecipeDataSet> {}
}
