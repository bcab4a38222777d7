using Thorlabs.MotionControl.XA;

namespace DotNet_Windows_UI.ViewModels
{
  /// <summary>
  /// The export methods write LogLevel, never the Level string.
  /// </summary>
  public class LogViewModel
  {
    /// <summary>
    /// Gets or sets the category.
    /// </summary>
    /// <value>The category.</value>
    public string Category { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is expandable.
    /// </summary>
    /// <value><c>true</c> if this instance is expandable; otherwise, <c>false</c>.</value>
    public bool IsExpandable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is expanded.
    /// </summary>
    /// <value><c>true</c> if this instance is expanded; otherwise, <c>false</c>.</value>
    public bool IsExpanded { get; set; }

    /// <summary>
    /// Gets or sets the level.
    /// </summary>
    /// <value>The level.</value>
    public string Level { get; set; }

    /// <summary>
    /// Gets or sets the log level.
    /// </summary>
    /// <value>The log level.</value>
    public LogLevel LogLevel { get; set; }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    /// <value>The message.</value>
    public string Message { get; set; }

    /// <summary>
    /// Gets or sets the timestamp.
    /// </summary>
    /// <value>The timestamp.</value>
    public string Timestamp { get; set; }

    /// <summary>
    /// Converts this instance to a comma separated string.
    /// </summary>
    /// <remarks>
    /// This method encloses the message in double quotes and escapes any existing double quotes.
    /// </remarks>
    /// <returns>A comma separated string representation of this instance.</returns>
    public string ToCommaSeparatedString()
    {
      // Only Message is quoted, with inner quotes doubled: a"b becomes "a""b". Other fields are
      // written raw, so a comma in them adds a column. Message must not be null.
      return string.Format(
        @"{0},{1},{2},""{3}""",
        Timestamp,
        LogLevel,
        Category,
        Message.Replace(@"""", @""""""));
    }

    /// <summary>
    /// Converts this instance to a JSON string.
    /// </summary>
    /// <returns>A JSON string representation of this instance.</returns>
    public string ToJSONString()
    {
      // Produces one tab-indented object with CRLF breaks and no brackets or trailing comma.
      // String values are escaped for JSON.
      return string.Format(
        "\t{{\r\n\t\t\"timestamp\": \"{0}\",\r\n\t\t\"level\": \"{1}\",\r\n\t\t\"category\": \"{2}\",\r\n\t\t\"message\": \"{3}\"\r\n\t}}",
        EscapeJson(Timestamp),
        LogLevel,
        EscapeJson(Category),
        EscapeJson(Message));
    }

    private static string EscapeJson(string value)
    {
      return value == null ? null : System.Text.Json.JsonEncodedText.Encode(value, System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping).ToString();
    }

    /// <summary>
    /// Converts this instance to a semi structured string.
    /// </summary>
    /// <returns>A Semi Structured string representation of this instance.</returns>
    public string ToSemiStructuredString()
    {
      // Fields are left-aligned and padded to 23, 11 and 13 characters, so "Info" becomes "[Info
      // ]". Longer values are not cut and push later columns right.
      return string.Format(
        "{0,-23} [{1,-11}] [{2,-13}] {3}",
        Timestamp,
        LogLevel,
        Category,
        Message);
    }
  }
}
