// Stand-in for the protocol framework's printing and annotations (JetBrains.Rd.Base,
// JetBrains.Rd.Util, JetBrains.Collections, JetBrains.Annotations), not the real library: only the
// members that this project calls. JetBrains.Diagnostics and JetBrains.Threading are only named in
// usings: a namespace from another assembly exists only through a type in it, so each holds one
// internal marker class and nothing else.
using System;
using System.Collections.Generic;
using System.Text;
using JetBrains.Rd.Util;

namespace JetBrains.Annotations
{
  [AttributeUsage(AttributeTargets.All)]
  public sealed class PublicAPIAttribute : Attribute {}

  [AttributeUsage(AttributeTargets.All)]
  public sealed class CanBeNullAttribute : Attribute {}
}

namespace JetBrains.Diagnostics
{
  internal static class NamespaceMarker {}
}

namespace JetBrains.Threading
{
  internal static class NamespaceMarker {}
}

namespace JetBrains.Collections
{
  public static class CollectionEx
  {
    /// <summary>
    /// Folds the elements' hashes in order, so equal elements in the same order give the same hash.
    /// </summary>
    public static int ContentHashCode<T>(this IEnumerable<T> items)
    {
      unchecked
      {
        var hash = 0;
        foreach (var item in items) hash = hash * 31 + (item == null ? 0 : item.GetHashCode());
        return hash;
      }
    }
  }
}

namespace JetBrains.Rd.Base
{
  public interface IPrintable
  {
    void Print(PrettyPrinter printer);
  }

  public static class PrintableEx
  {
    public static void PrintEx(this object me, PrettyPrinter printer)
    {
      switch (me)
      {
        case null:
          printer.Print("<null>");
          return;
        case IPrintable printable:
          printable.Print(printer);
          return;
        case string text:
          printer.Print("\"" + text + "\"");
          return;
        case Array array:
          if (array.Length == 0)
          {
            printer.Print("[]");
            return;
          }
          printer.Println("[");
          using (printer.IndentCookie())
          {
            foreach (var item in array)
            {
              item.PrintEx(printer);
              printer.Println();
            }
          }
          printer.Print("]");
          return;
        default:
          printer.Print(me.ToString());
          return;
      }
    }
  }
}

namespace JetBrains.Rd.Util
{
  /// <summary>
  /// Prints lines indented by two spaces a level.
  /// </summary>
  public class PrettyPrinter
  {
    private readonly StringBuilder myBuilder = new StringBuilder();
    private readonly string myLineBreak;
    private readonly int myIndentWidth;
    private int myIndent;
    private bool myAtLineStart = true;

    public PrettyPrinter() : this("\n", 2) {}

    protected PrettyPrinter(string lineBreak, int indentWidth)
    {
      myLineBreak = lineBreak;
      myIndentWidth = indentWidth;
    }

    public void Print(string text)
    {
      if (myAtLineStart && text.Length > 0)
      {
        myBuilder.Append(' ', myIndent * myIndentWidth);
        myAtLineStart = false;
      }
      myBuilder.Append(text);
    }

    public void Println()
    {
      myBuilder.Append(myLineBreak);
      myAtLineStart = true;
    }

    public void Println(string text)
    {
      Print(text);
      Println();
    }

    public PrettyPrinterIndentCookie IndentCookie()
    {
      myIndent++;
      return new PrettyPrinterIndentCookie(this);
    }

    public override string ToString()
    {
      return myBuilder.ToString();
    }

    public struct PrettyPrinterIndentCookie : IDisposable
    {
      private readonly PrettyPrinter myPrinter;

      internal PrettyPrinterIndentCookie(PrettyPrinter printer)
      {
        myPrinter = printer;
      }

      public void Dispose()
      {
        myPrinter.myIndent--;
      }
    }
  }

  /// <summary>
  /// The same text on one line: each line break becomes a space and nothing is indented.
  /// </summary>
  public class SingleLinePrettyPrinter : PrettyPrinter
  {
    public SingleLinePrettyPrinter() : base(" ", 0) {}
  }
}
