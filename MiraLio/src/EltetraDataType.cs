/*
 * Holds three integer codes that together describe a data type.
 */
namespace MiraLio
{
    public class EltetraDataType
    {
        public int Code { get; set; }
        public int Format { get; set; }
        public int FormatExt { get; set; }
    }
}
