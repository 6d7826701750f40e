// The Loading scene: its script loads the stage the stage select chose (Player.loadingname).
public static class LoadingScene
{
    public static void Build()
    {
        Kit.Add<Loading>("Loading");
    }
}
