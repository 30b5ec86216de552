/*
 * Style lookup contract rooted at one group. It searches styles and groups by name, looks up
 * folders, and offers Resolve and Save, plus Push, Pop and SearchStack calls that take groups and
 * names.
 */
namespace TalsaTor.Interfaces
{
    public interface IStyleManager
    {
        string GetFolder(string name);
        IStyleGroup Root { get; }
        T FindStyle<T>(string name) where T : class, IStyle;

        IStyleGroup FindGroup(string name);

        void Save(string file = @"");
        IStyle Resolve(IStyle style);

        IStyle SearchStack(string name);

        void Push(IStyleGroup style, string name = "");
        void Pop();
    }
}
