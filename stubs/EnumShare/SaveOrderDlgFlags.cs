// Stand-in for EnumShare.SaveOrderDlgFlags: what the host's save-order dialog writes besides the order (the values the code names).
using System;

namespace EnumShare
{
    [Flags]
    public enum SaveOrderDlgFlags : uint
    {
        None = 0,
        SaveBOM = 0x1,
        SaveCNC = 0x2,
        SavePic = 0x4,
        SaveCalc = 0x8,
        SaveBasket = 0x10,
        SaveCutProzessDatenuebergabe = 0x20,
        SaveGLTF = 0x40,
    }
}
