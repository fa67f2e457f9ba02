// The mod source file for the README's command. The game compiles it at run time: one class that
// is a script the game runs and, so its goal script data can be shown, a goal script too.
public class HelloMod : TalviNex.SC5M.IScript, TalviNex.SC5M.IGoalScript
{
    public void Run()
    {
        System.Console.WriteLine("HelloMod.Run: the mod's script runs");
    }
}
