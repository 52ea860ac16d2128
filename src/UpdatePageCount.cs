/*
 * Copies the main scene's current page index and total page count from UIStateCenter into two
 * labels every frame, once Start has found them by name.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdatePageCount : MonoBehaviour {
    private Text _currentPageIndex;
    private Text _totalPageCount;
    void Start()
    {
        _currentPageIndex = GameObject.Find("Page").GetComponent<Text>();
        _totalPageCount = GameObject.Find("TotalPage").GetComponent<Text>();
	}
	
	void Update ()
    {
        _currentPageIndex.text = UIStateCenter.Instance.MainSceneCurrentPageIndex.ToString();
        _totalPageCount.text = UIStateCenter.Instance.MainSceneTotalPageCount.ToString();
    }
}
