/*
 * Holds the per-run state of one master-data variable within a group and computes its value from
 * its formula. The public Solve tracks a NotSolved/Solving/Solved state and calls the private
 * Solve, which recursively solves each referenced variable through the group's VariableList. It
 * builds a numeric declaration for the expression evaluator and a readable Expression in which
 * nested expressions are inlined. Clear resets the state before a new run, and CopyToVariable
 * carries results over, scaling TLGMenge quantities. IsVariableNameOK validates the names that
 * formulas refer to.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;
using BELNORO.MasterData.Types;
using nsExpressionEvaluator;

namespace BELNORO.MasterData.Logic
{
  [Serializable]
  public class TVariable : IComparable
  {
    /// <summary>
    /// The working formula starts as the master-data formula, and Clear restores it from there.
    /// </summary>
    public TVariable(TMDVariable aMDVariable)
    {
      _MDVariable = aMDVariable;
      _Formula = aMDVariable.Formula;
    }

    public bool IsUsed
    {
      get
      {
        return _IsUsed;
      }
      set
      {
        _IsUsed = value;
      }
    }

    /// <summary>
    /// Value is NaN until it is computed or assigned, and Clear resets it to NaN.
    /// </summary>
    public double Value
    {
      get
      {
        return _Value;
      }
      set
      {
        _Value = value;
      }
    }


    /// <summary>
    /// Readable form of the evaluated formula, with each referenced variable replaced by its own
    /// expression in parentheses; it is null until solved.
    /// </summary>
    public string Expression
    {
      get
      {
        return _Expression;
      }
      set
      {
        _Expression = value;
      }
    }

    public TMDFormula Formula
    {
      get
      {
        return _Formula;
      }
      set
      {
        _Formula = value;
      }
    }

    public TMDVariable MDVariable
    {
      get
      {
        return _MDVariable;
      }
    }

    public TProperty FormulaProperty
    {
      get
      {
        return _FormulaProperty;
      }
      set
      {
        _FormulaProperty = value;
      }
    }

    /// <summary>
    /// NaN and infinity are written as "0" instead of the "NaN"/"INF" that XmlConvert would
    /// produce.
    /// </summary>
    public string ValueAsXML()
    {
      if (double.IsNaN(_Value) || double.IsInfinity(_Value))
      {
        return "0";
      }
      return XmlConvert.ToString(_Value);
    }

    public int CompareTo(Object obj)
    {
      if (obj.GetType() != GetType())
    {
      throw new ArgumentException("obj hat nicht denselben Typ wie diese Instanz.");
    }
      var other = obj as TVariable;
      return _MDVariable.CompareTo(other.MDVariable);
    }

    /// <summary>
    /// A variable is solved at most once per run; re-entering one that is still in the Solving
    /// state means its formula depends on itself, so FormulaLoop is reported and the current,
    /// possibly NaN, value is used.
    /// </summary>
    public void Solve(ExpressionEvaluatorClass expressionEvaluator, TGroup group, bool isTextForming,
                      bool resolveInputVariables)
    {
      // The text-forming flag is set before the early returns, so variables already solved through
      // another formula are still marked.
      if (isTextForming && FormulaProperty != null)
        FormulaProperty.IsTextForming = true;
      if (_SolveStatus == ESolveStatus.Solved) return;
      if (_SolveStatus == ESolveStatus.Solving)
      {
        group.AddStatus(TStatus.NewStatusFormulaLoop(MDVariable));
        return;
      }
      _SolveStatus = ESolveStatus.Solving;
      if (MDVariable.Type != TVariableType.Eingabe )
      {
        if (Formula != null)
        {
          _Value = Solve(Formula, expressionEvaluator, group, isTextForming, resolveInputVariables);
          // Infinite or NaN results, e.g. from a division by zero, are stored as 0.
          if (double.IsInfinity(Value) || double.IsNaN(Value))
          {
            _Value = 0.0;
          }
        }
        else group.AddStatus(TStatus.NewStatusFormulaNotAssigned(MDVariable));
      }
      else if (MDVariable.Type == TVariableType.Eingabe && 
        MDVariable.Formula != null && resolveInputVariables)
      {
        // Input variables are only computed when requested and when they have a formula; this uses
        // a fresh evaluator, and a NaN result is not replaced here.
        var aExpressionEvaluator = new ExpressionEvaluatorClass();
        _Value = Solve(Formula, aExpressionEvaluator, group, isTextForming, resolveInputVariables);
      }

      // The variable is also marked Solved after a missing formula or an evaluator error, so each
      // is reported once per run.
      _SolveStatus = ESolveStatus.Solved;
    }

    /// <summary>
    /// Marks a variable whose Value was set directly so that Solve leaves it unchanged.
    /// </summary>
    public void SetSolved()
    {
      _SolveStatus = ESolveStatus.Solved;
    }

    public bool IsSolved
    {
      get
      {
        return _SolveStatus == ESolveStatus.Solved;
      }
    }

    /// <summary>
    /// Copies the value, the solve state and the expression, but not the formula. For a solved
    /// TLGMenge target and aMultiply 4, a value of 2.5 with expression "a+b" becomes 10 and
    /// "4*(a+b)".
    /// </summary>
    public void CopyToVariable(TVariable aTargetVariable, int aMultiply)
    {
      aTargetVariable._Value = _Value;
      aTargetVariable._SolveStatus = _SolveStatus;
      aTargetVariable._Expression = _Expression;

      if (_SolveStatus == ESolveStatus.Solved &&
          aTargetVariable.MDVariable.Type == TVariableType.TLGMenge &&
          aMultiply != 1)
      {
        aTargetVariable._Value *= aMultiply;
        aTargetVariable._Expression = aMultiply.ToString() + '*' + '(' +
                                        aTargetVariable._Expression + ')';
      }
    }

    private enum ESolveStatus
    {
      NotSolved,
      Solving,
      Solved
    }

    // Quellvariablen, durch die das Ergebnis beeinflusst wird.
    private ESolveStatus _SolveStatus;
    /// <summary>
    /// Keys are variable indices and the values stay null; the keys are collected in the private
    /// Solve and reset by Clear.
    /// </summary>
    private SortedList _InputVariables;

    private string _Expression;
    private TMDFormula _Formula;
    private double _Value = double.NaN;
    private TMDVariable _MDVariable;
    private TProperty _FormulaProperty;
    private bool _IsUsed;

    /// <summary>
    /// \brief Löst eine Formel auf.
    /// Arbeitet mit ExpressionEvaluatorClass aus ExpressionEvaluator.dll
    /// </summary>
    private double Solve(TMDFormula aFormula, ExpressionEvaluatorClass aExpressionEvaluator, TGroup aGroup,
                         bool aIsTextForming, bool aResolveInputVariables)
    {
      // Parts mix literal strings with int indices into aGroup.VariableList. lDeclaration receives
      // numbers for the evaluator, while lExpression receives readable sub-expressions.
      var lDeclaration = "";
      var lExpression = "";
      for (int i = 0; i < aFormula.Parts.Length; i++)
      {
        if (aFormula.Parts[i].GetType() == typeof(String))
        {
          lDeclaration += aFormula.Parts[i];
          lExpression += aFormula.Parts[i];
        }
        else
        {
          int lVariableIndex = (int)aFormula.Parts[i];
          TVariable lVariable = aGroup.VariableList[lVariableIndex];
          // The referenced variable is solved first; this recursion is where cycles reach the
          // Solving check.
          lVariable.Solve(aExpressionEvaluator, aGroup, aIsTextForming, aResolveInputVariables);

          string sValue;
          // F20 in invariant culture, followed by trimming zeros and then a dot, gives e.g. 1.5 →
          // "1.5" and 3 → "3.000…" → "3." → "3".
          if (double.IsNaN(lVariable.Value) || double.IsInfinity(lVariable.Value))
          {
            sValue = "0";
          }
          else
          {
            // System.Globalization.CultureInfo.InvariantCulture ist eminent wichtig, da wir die Sprache des 
            // Nutzers eingestellt haben koennten (z.B: deutsch). In diesem Fall wird sValue als 1,0003 übergeben, 
            // was vom ExpressionEvaluator als ungueltig erkannt wird.
            sValue = lVariable.Value.ToString("F20",
                                              System.Globalization.CultureInfo.InvariantCulture).TrimEnd(new char[]
                                                                                                           {
                                                                                                             '0'
                                                                                                           }).
              TrimEnd(new char[]
                        {
                          '.'
                        });
          }
          lDeclaration += sValue;

          // Die Expressionausgabe können wir machen indem wir alle expression benutzen die im variable vorkommen und
          // dann die Expressionausgabe für diese variable

          if (lVariable.Expression == null)
          {
            lExpression += sValue;
          }
          else
          {
            // Parentheses keep the precedence of the inlined expression, e.g. "2*(a+b)" rather
            // than "2*a+b".
            lExpression += '(' + lVariable.Expression + ')';
          }
          if ((lVariable.Formula != null) && (lVariable.Formula.InputVariables != null))
          {
            if (_InputVariables == null)
            {
              _InputVariables = new SortedList();
            }
            foreach (int lIndex in lVariable.Formula.InputVariables)
            {
              if (!_InputVariables.ContainsKey(lIndex))
              {
                _InputVariables.Add(lIndex, null);
              }
            }
          }
        }
      }


      Expression = lExpression;

      // The evaluator is cleared only after all part variables are solved, because those nested
      // solves use the same instance.
      aExpressionEvaluator.ClearVariables();

      aExpressionEvaluator.SetExpression(lDeclaration);

      // InputVariablen im Expression Eval setzen.
      if (aFormula.InputVariables != null)
      {
        // Input variables stay named in the declaration and are bound as evaluator variables. In
        // Expression their names are replaced as whole tokens only: "L" in "L*LB" or "L.x" is not
        // replaced. The lambda inserts the expression literally, so "$" has no special meaning.
        foreach (int lInputVariable in aFormula.InputVariables)
        {
          TVariable lVariable = aGroup.VariableList[lInputVariable];
          lVariable.Solve(aExpressionEvaluator, aGroup, aIsTextForming, aResolveInputVariables);
          if (lVariable.Expression != null)
            Expression = Regex.Replace(Expression, @"(?<![\w.])" + Regex.Escape(lVariable.MDVariable.Name) + @"(?![\w.])",
                                                 lMatch => lVariable.Expression);
          // A failed assignment is reported, but evaluation still continues.
          if (! aExpressionEvaluator.SetVariable(
                  lVariable.MDVariable.Name, lVariable._Value))
          {
            aGroup.AddStatus(TStatus.NewStatusExpressionEvaluatorError(
                               "Fehler beim Zuweisen eines Werters zur Variable '" +
                               lVariable.MDVariable.Name + "'. Grund: " + 
                               aExpressionEvaluator.GetErrorText()
                               )
                             );
          }
        }
      }

      double lResult = aExpressionEvaluator.GetResult();
      int lPosition = aExpressionEvaluator.GetErrorPosition();
      // A non-negative position signals an error; lResult is still returned.
      if (lPosition >= 0)
      {
        aGroup.AddStatus(TStatus.NewStatusExpressionEvaluatorError("Fehler beim Auswerten der Formel '" + lExpression +
                                                                    "'. Position: " + lPosition + ". Grund: " +
                                                                    aExpressionEvaluator.GetErrorText()));
      }
      return lResult;
    }

    /// <summary>
    /// Case-insensitive check on the name: a first letter A–Z, then letters, digits, '_' or '.',
    /// with no ".." and no trailing '.'. "Len.x_2" passes, while "2a", "a..b" and "a." fail.
    /// ErrorMessage is null on success.
    /// </summary>
    public static bool IsVariableNameOK(string aVarName, out string ErrorMessage)
    {
      bool lResult = false;
      if (aVarName != null && aVarName != string.Empty)
      {
        string lUpVarName = aVarName.ToUpper();
        if (lUpVarName[0] >= 'A' && lUpVarName[0] <= 'Z')
        {
          lResult = true;
          for (int i = 1; i < lUpVarName.Length; i++)
          {
            char lChar = lUpVarName[i];
            if (!(lChar >= '0' && lChar <= '9') &&
                !(lChar >= 'A' && lChar <= 'Z') &&
                !(lChar == '.') &&
                !(lChar == '_')
                )
            {
              lResult = false;
              break;
            }
          }
          if (lResult && lUpVarName.Contains(".."))
          {
            lResult = false;
          }
          if (lResult && lUpVarName.Substring(lUpVarName.Length - 1) == ".")
          {
            lResult = false;
          }
        }
      }
      if (!lResult)
        ErrorMessage =
          "Variable name '" + aVarName +
          "' not valid. (Rules - first char: 'a..z', 'A..Z', other chars plus '0..9' and '_' and '.' and not '..', last char <> '.')";
      else ErrorMessage = null;
      return lResult;
    }

    /// <summary>
    /// Returns to the unsolved state and restores the formula from master data, discarding any
    /// value set through the Formula property.
    /// </summary>
    internal void Clear()
    {
      _SolveStatus = ESolveStatus.NotSolved;
      _Value = double.NaN;
      _InputVariables = null;
      _Expression = null;

      _Formula = _MDVariable.Formula;
      _FormulaProperty = null;
      _IsUsed = false;
    }
  }
}
