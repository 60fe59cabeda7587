// Stand-in for the DOTween tweening library (DG.Tweening): the scripts only import it.
namespace DG.Tweening
{
}
