/*
 * Specializes the loader base for TitleDataSet records and adds no members.
 */
using System.Resources;
using DataSet;

namespace DataSet
{
    public class LDTitleDataSet : LDDataSetBase<LDTitleDataSet, TitleDataSet>
    {
    }
}
