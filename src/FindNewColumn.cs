/*
 * Data classes for a column listing response, shaped like the classify listing: status envelope,
 * rows, data, then a list of columns. Each column holds an id, a name, a section-columns flag and
 * image URLs, each beside a cdn-prefixed field.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class FindNewColumn {
    public string status;
    public int total;
    public object extra;
    public string message;

    public ColumnNewRows rows;
}

[Serializable]
public class ColumnNewRows
{
    public int total;
    public ColumnList data;
}

[Serializable]
public class ColumnList
{
    public List<ColumnData> columns;
}

[Serializable]
public class ColumnData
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
