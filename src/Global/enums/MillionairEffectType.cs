/// <summary>
/// Millionaire effect types (GMillionaireTypeConfig ids). The code shows no numbers: they follow in
/// order from 1.
/// </summary>
public enum MillionairEffectType
{
	DoubleDice=1,
}
