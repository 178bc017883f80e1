/*
 * Contract for a named item that belongs to a group and can move to another group.
 */
namespace MugShots
{
    public interface IMugItemRecord
    {
        string GetName();
        string GetGroup();
        void MoveToGroup(string newGroup);
    }
}
