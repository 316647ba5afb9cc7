/*
 * Callback contract that delivers one cross-diversion result info object through result.
 */
namespace FenvaDex.Union.diversion
{
    public interface LGCrossDiversionInfoCallback
    {
        void result(LGCrossDiversionResultInfo info);
    }
}
