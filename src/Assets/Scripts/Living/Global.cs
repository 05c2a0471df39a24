//общие флаги игры
public class Global
{
	public static bool stats;							//камера под водой
}
