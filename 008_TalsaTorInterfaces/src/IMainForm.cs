/*
 * Form contract that adds the application's IRibbon to IForm.
 */
namespace TalsaTor.Interfaces
{
    public interface IMainForm : IForm
    {
        IRibbon Ribbon { get; }
    }
}
