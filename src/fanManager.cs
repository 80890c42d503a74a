using UnityEngine;

/// <summary>
/// The studio's fans by genre, device type (0 PC, 1 console, 2 handheld, 3 mobile) and age 0-49.
/// Genres 0-11 sit in fansarray at device*600 + genre*50 + age, genres 12-17 in fansarrayexta at
/// device*300 + (genre-12)*50 + age, the layout AgeGroupPanelManager reads.
/// </summary>
public class fanManager : MonoBehaviour
{
	public static fanManager me;

	// Youngest age a game reaches, by esrbRating 1 (M), 2 (T) and 3 (E).
	static int[] minage = { 17, 13, 6 };

	void Awake()
	{
		me = this;
	}

	int[] fans(int genre)
	{
		return genre < 12 ? _main.vars().fansarray : _main.vars().fansarrayexta;
	}

	int slot(int genre, int platformType)
	{
		return genre < 12 ? platformType * 600 + genre * 50 : platformType * 300 + (genre - 12) * 50;
	}

	/// <summary>
	/// Fans of the genre on the device within the ages the rating reaches.
	/// </summary>
	public int getFansFrom(int genre, int rating, int platformType)
	{
		int[] a = fans(genre);
		int s = slot(genre, platformType);
		int total = 0;
		for (int age = minage[rating - 1]; age < 50; age++)
		{
			total += a[s + age];
		}
		return total;
	}

	/// <summary>
	/// Spreads amount evenly over the ages the rating reaches; the remainder goes to random ages
	/// among them, so the total added is exactly amount.
	/// </summary>
	public void addFans(int genre, int rating, int platformType, int amount)
	{
		int[] a = fans(genre);
		int s = slot(genre, platformType);
		int lo = minage[rating - 1];
		int n = 50 - lo;
		for (int age = lo; age < 50; age++)
		{
			a[s + age] += amount / n;
		}
		for (int i = 0; i < amount % n; i++)
		{
			a[s + Random.Range(lo, 50)]++;
		}
	}
}
