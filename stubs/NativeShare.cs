// Stands in for the NativeShare plug-in: there is no share sheet here, so Share() prints what it was given.
using System;
using System.Collections.Generic;

public class NativeShare
{
    List<string> files = new();
    string subject, text, url;
    Action<string, string> callback;

    public NativeShare AddFile(string filePath) { files.Add(filePath); return this; }
    public NativeShare SetSubject(string subject) { this.subject = subject; return this; }
    public NativeShare SetText(string text) { this.text = text; return this; }
    public NativeShare SetUrl(string url) { this.url = url; return this; }
    public NativeShare SetCallback(Action<string, string> callback) { this.callback = callback; return this; }
    /// <summary>
    /// Callback runs at once; no user choice happens.
    /// </summary>
    public void Share() { Console.WriteLine($"share {string.Join(", ", files)} | {subject} | {text} | {url}"); callback?.Invoke("Shared", "console"); }
}
