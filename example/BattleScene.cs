public static class BattleScene { public static void Build() { } }
