/*
 * Callback contract that reports through result whether cross-diversion content is shown.
 */
namespace FenvaDex.Union.diversion
{
    public interface LGCrossDiversionShowCallback
    {
        void result(bool show);
    }
}
