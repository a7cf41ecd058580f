// Stand-in for ImosGenPainter.IImosGen, the host's drawing engine interface that the painter draws through (the library implements it in imosGenDLLPainterWrapper).
using ElementDrawingEnums;

namespace ImosGenPainter
{
    public interface IImosGen
    {
        bool IsInitCore { get; }

        bool IsLibraryLoaded { get; }

        int OpenDrawing(string drawingType);

        void CloseDrawing(int id);

        double DblCommandDbl(int id, DblCommandDblE command, double dbl, int num1, int num2);

        double DblCommandInt(int id, DblCommandIntE command, int num1, int num2, int num3);

        double DblCommandTxt(int id, DblCommandTxtE command, string txt, int num1, int num2);

        int IntCommandDbl(int id, IntCommandDblE command, double dbl, int num1, int num2);

        int IntCommandInt(int id, IntCommandIntE command, int num1, int num2, int num3);

        int IntCommandTxt(int id, IntCommandTxtE command, string txt, int num1, int num2);

        int IntCommandTxt2(int id, IntCommandTxt2E command, string txt1, string txt2, int num1);

        string TxtCommandDbl(int id, TxtCommandDblE command, double dbl, int num1, int num2);

        string TxtCommandInt(int id, TxtCommandIntE command, int num1, int num2, int num3);

        string TxtCommandTxt(int id, TxtCommandTxtE command, string txt, int num1, int num2);
    }
}
