using UnityEngine;

/// <summary>
/// Search Bar behaviour
/// </summary>
public class SearchBar : MonoBehaviour
{
    /// <summary>
    /// Fill level on a 0 to 100 scale; it starts at 100 and is drawn as the filler's width in
    /// percent.
    /// </summary>
    float currentValue = 0.0f;

    public GameObject wholeSearchBar;
    public SpriteRenderer searchBarFiller;
    Vector3 searchScale;

	/// <summary>
	/// Default speed Value
	/// </summary>
    public float defaultSpeed = 0.5f;

    private void Awake()
    {
        searchScale = searchBarFiller.transform.localScale;
        currentValue = 100.0f;
        hideSearchBar();
    }

    /// <summary>
    /// Updates the search bar.
    /// </summary>
    /// <returns><c>true</c>, if max value has no remaining, <c>false</c> otherwise.</returns>
    /// <param name="delta">Seconds from last update.</param>
    public bool UpdateSearchBar(float delta)
    {

		if(wholeSearchBar!=null){
        if (!wholeSearchBar.activeSelf)
        {
            wholeSearchBar.SetActive(true);
        }
		}

		// With SearchPower an int, SearchPower/4 is integer division, so the speed only steps up
		// at 4: powers 0 to 3 give 0.5, power 4 gives 1.0.
		float finalspeed = defaultSpeed*(1 + GameInformation.SearchPower/4);
		
		
            currentValue -= finalspeed * delta;
        bool maxValueReached = false;
        // The method reports true when the bar has drained to zero or below, and it then holds the
        // value at 0.
        if (currentValue <= 0)
        {
            currentValue = 0;
            maxValueReached = true;
        }
        if (currentValue > 100)
        {
            currentValue = 100;
        }
        UpdateSearchBar();

        return maxValueReached;
    }

    public void hideSearchBar()
    {
        wholeSearchBar.SetActive(false);
    }

    private void UpdateSearchBar()
    {
        // The colour runs from cyan when the bar is full to yellow when it is empty, for example
        // cyan-yellow halfway at 50.
        searchBarFiller.material.color = Color.Lerp(Color.cyan, Color.yellow, 1f - currentValue * 0.01f);
        // The original X scale is kept from Awake, so at 50 the width is half of that scale; Y and
        // Z are set to 1.
        searchBarFiller.transform.localScale = new Vector3(searchScale.x * currentValue * 0.01f, 1, 1);
    }
}
