/*
 * Declares a way to post actions and check the current thread.
 */
namespace ArxaKlik.Xidmet;

internal interface IUiKanali
{
    void Gonder(Action is_);
    bool UiAxinindadir { get; }
}
