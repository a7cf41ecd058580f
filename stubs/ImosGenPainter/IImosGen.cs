// Stand-in for ImosGenPainter.IImosGen, the host's drawing engine interface that the painter draws through (the library implements it in imosGenDLLPainterWrapper).
namespace ImosGenPainter
{
    public interface IImosGen
    {
        int OpenDrawing(string drawingType);

        void CloseDrawing(int id);
    }
}
