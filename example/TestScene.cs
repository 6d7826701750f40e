// The scene MovieTest loads after the hero's movie: no script there looks anything up.
public static class TestScene
{
    public static void Build() { }
}
