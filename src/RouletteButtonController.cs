/// <summary>
/// The roulette's button on the map: a ButtonController that the map screen locks until the
/// roulette's level.
/// </summary>
public class RouletteButtonController : ButtonController
{
}
