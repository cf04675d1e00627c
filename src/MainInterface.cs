/*
 * Holds no state; End only calls Dispose, which does nothing.
 */
using Dd_LIB;

namespace RENSARIA
{
    /// <summary>
    /// 実際に表示される画面を管理するインターフェースのクラス
    /// </summary>
    public class MainInterface : System.IDisposable
    {
        public void End()
        {
            Dispose();
        }

        public void Dispose()
        {

        }

    }
}
