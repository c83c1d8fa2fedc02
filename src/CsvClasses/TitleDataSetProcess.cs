/*
 * Post-decode hook for LDTitleDataSet that receives each decoded TitleDataSet and returns the same
 * object.
 */
namespace DataSet
{
    /// ////////////////////////////////////////////////////////////////////////
    /// タイトルデータセット
    /// ////////////////////////////////////////////////////////////////////////
    [CsvPostDecoderEvent("LDTitleDataSet")]
    public class TitleDataSetProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj, char spliter)
        {
            // A non-TitleDataSet obj yields null here, and dat.name then throws.
            TitleDataSet dat = obj as TitleDataSet;
            bool err = string.IsNullOrEmpty(dat.name);
            return dat;
        }
    }
}
