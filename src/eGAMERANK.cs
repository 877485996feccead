/// <summary>
/// Difficulty ranks 0 to 4 from Easy to Impossible, with Easy as the default value.
/// </summary>
public enum eGAMERANK : int
{
    Easy,
    Normal,
    Hard,
    VeryHard,
    Impossible,
};
