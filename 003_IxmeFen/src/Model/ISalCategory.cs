/*
 * Initialized from an int and from a string; exposes an Index.
 */
namespace IxmeFen.Model;
public interface ISalCategory
{
    void InitIndex(int initIndex);
    void InitParts(string initParts);

    int Index { get; }
}
