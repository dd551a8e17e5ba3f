// Stand-in for the COM component ExpressionEvaluator.dll (nsExpressionEvaluator.ExpressionEvaluatorClass): arithmetic with variables.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace nsExpressionEvaluator
{
  /// <summary>
  /// Wertet einen arithmetischen Ausdruck aus: Zahlen (invariante Kultur), + - * / ^, Klammern, unäres Minus
  /// und Variablen ([A-Za-z][A-Za-z0-9_.]*, Groß-/Kleinschreibung egal). Ausgewertet wird in GetResult().
  /// </summary>
  public class ExpressionEvaluatorClass
  {
    private readonly Dictionary<string, double> _Variables = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
    private string _Expression = "";
    private int _Pos;
    private int _ErrorPosition = -1;
    private string _ErrorText = "";

    public void ClearVariables()
    {
      _Variables.Clear();
    }

    public void SetExpression(string aExpression)
    {
      _Expression = aExpression ?? "";
      _ErrorPosition = -1;
      _ErrorText = "";
    }

    public bool SetVariable(string aName, double aValue)
    {
      if (string.IsNullOrEmpty(aName) || !char.IsLetter(aName[0]))
      {
        _ErrorText = "Ungültiger Variablenname '" + aName + "'";
        return false;
      }
      _Variables[aName] = aValue;
      return true;
    }

    public double GetResult()
    {
      _Pos = 0;
      _ErrorPosition = -1;
      _ErrorText = "";
      try
      {
        double lResult = ParseSum();
        SkipBlanks();
        if (_Pos < _Expression.Length) throw new FormatException("Unerwartetes Zeichen '" + _Expression[_Pos] + "'");
        return lResult;
      }
      catch (FormatException e)
      {
        _ErrorPosition = _Pos;
        _ErrorText = e.Message;
        return double.NaN;
      }
    }

    public int GetErrorPosition()
    {
      return _ErrorPosition;
    }

    public string GetErrorText()
    {
      return _ErrorText;
    }

    private void SkipBlanks()
    {
      while (_Pos < _Expression.Length && char.IsWhiteSpace(_Expression[_Pos])) _Pos++;
    }

    private bool Take(char aChar)
    {
      SkipBlanks();
      if (_Pos < _Expression.Length && _Expression[_Pos] == aChar)
      {
        _Pos++;
        return true;
      }
      return false;
    }

    private double ParseSum()
    {
      double lValue = ParseProduct();
      while (true)
      {
        if (Take('+')) lValue += ParseProduct();
        else if (Take('-')) lValue -= ParseProduct();
        else return lValue;
      }
    }

    private double ParseProduct()
    {
      double lValue = ParseUnary();
      while (true)
      {
        if (Take('*')) lValue *= ParseUnary();
        else if (Take('/')) lValue /= ParseUnary();
        else return lValue;
      }
    }

    private double ParseUnary()
    {
      if (Take('-')) return -ParseUnary();
      if (Take('+')) return ParseUnary();
      double lBase = ParsePrimary();
      return Take('^') ? Math.Pow(lBase, ParseUnary()) : lBase;
    }

    private double ParsePrimary()
    {
      SkipBlanks();
      if (Take('('))
      {
        double lValue = ParseSum();
        if (!Take(')')) throw new FormatException("')' erwartet");
        return lValue;
      }
      int lStart = _Pos;
      if (_Pos < _Expression.Length && (char.IsDigit(_Expression[_Pos]) || _Expression[_Pos] == '.'))
      {
        while (_Pos < _Expression.Length && (char.IsDigit(_Expression[_Pos]) || _Expression[_Pos] == '.')) _Pos++;
        double lNumber;
        if (!double.TryParse(_Expression.Substring(lStart, _Pos - lStart), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out lNumber))
        {
          _Pos = lStart;
          throw new FormatException("Ungültige Zahl");
        }
        return lNumber;
      }
      if (_Pos < _Expression.Length && char.IsLetter(_Expression[_Pos]))
      {
        while (_Pos < _Expression.Length && (char.IsLetterOrDigit(_Expression[_Pos]) || _Expression[_Pos] == '_' || _Expression[_Pos] == '.')) _Pos++;
        string lName = _Expression.Substring(lStart, _Pos - lStart);
        double lVariable;
        if (!_Variables.TryGetValue(lName, out lVariable))
        {
          _Pos = lStart;
          throw new FormatException("Unbekannte Variable '" + lName + "'");
        }
        return lVariable;
      }
      throw new FormatException(_Pos < _Expression.Length ? "Unerwartetes Zeichen '" + _Expression[_Pos] + "'" : "Unerwartetes Ende des Ausdrucks");
    }
  }
}
