/*
 * Gives an object a word and tests rhymes by fixed pairs, Bad with Sad, Fee with Knee and Hate
 * with Late, in either order.
 */
using UnityEngine;
/// <summary>
/// Numbering starts at 1, so the default value 0 names no word and rhymes with nothing.
/// </summary>
public enum HardCodedWord { Bad = 1, Sad, Fee, Knee, Hate, Late }
public class WordComponent : MonoBehaviour
{
    public HardCodedWord word;
    public bool IsRhyme(HardCodedWord other)
    {
        //Bad and Sad
        if (word == HardCodedWord.Bad && other == HardCodedWord.Sad) return true;
        if (other == HardCodedWord.Bad && word == HardCodedWord.Sad) return true;
        // Knee and Fee
        if (word == HardCodedWord.Fee && other == HardCodedWord.Knee) return true;
        if (other == HardCodedWord.Fee && word == HardCodedWord.Knee) return true;
        // Hate and Late
        if (word == HardCodedWord.Hate && other == HardCodedWord.Late) return true;
        if (other == HardCodedWord.Hate && word == HardCodedWord.Late) return true;
        // A word never rhymes with itself here.
        return false;
    }
    public bool IsRhyme(WordComponent other)
    {
        return IsRhyme(other.word);
    }
}
