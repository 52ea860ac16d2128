/*
 * Data classes for a classify listing response: the status envelope, then rows, data and a list of
 * classify entries. Each entry carries an id, a name, a section-columns flag, and background, logo
 * and corner image URLs, each beside a cdn-prefixed field.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class FindNewClassify {
    public string status;
    public int total;
    public object extra;
    public string message;

    public ClassifyNewRows rows;
}

[Serializable]
public class ClassifyNewRows
{
    public int total;
    public ClassifyList data;
}

[Serializable]
public class ClassifyList
{
    public List<ClassifyData> classifys;
}

public class ClassifyData
{
    public string id;
    public string bgImageUrl;
    public string sLogoUrl;
    public string hLogoUrl;
    public int isSectionColumns;
    public string cdnBgImageUrl;
    public string cdnSLogoUrl;
    public string cdnHLogoUrl;
    public string name;
    public string cornerUrl;
    public string cdnCornerUrl;
}
