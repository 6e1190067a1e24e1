/*
 * The states of the editor, which decide the enabled menus and what a panel click does.
 */
namespace Dcide
{
    public enum ApplicationState
    {
        Initial,
        Editing,
        AddingInfluence,
        Solution
    }
}
