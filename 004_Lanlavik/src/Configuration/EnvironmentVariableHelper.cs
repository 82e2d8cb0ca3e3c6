using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Configuration
{
  /// <summary>
  /// Helpers for Environment variables manipulations
  /// </summary>
  public static class EnvironmentVariableHelper
  {
    /// <summary>
    /// Snapshot of the process variables, keyed by upper-cased name so lookups ignore case. It is
    /// not refreshed when the process environment is changed by anything other than this class.
    /// </summary>
    private static Dictionary<String, String> EnvironmentVariables;

    /// <summary>
    /// One upper-cased snapshot per EnvironmentVariableTarget value. Machine and User are read when
    /// the snapshot is built, so a later registry change stays unseen until Initialize runs again.
    /// </summary>
    private static Dictionary<EnvironmentVariableTarget, Dictionary<String, String>> EnvironmentVariablesByTarget;

    static EnvironmentVariableHelper()
    {
      Initialize();
    }

    private static void Initialize()
    {
      // Builds both caches from scratch. Every Set with a target and every Remove calls this, so
      // each of those calls re-reads all targets.
      EnvironmentVariables = InitializeEnvironmentVariablesByTarget(Environment.GetEnvironmentVariables());

      EnvironmentVariablesByTarget = new Dictionary<EnvironmentVariableTarget, Dictionary<string, string>>();
      // Enumerating the enum covers Process, User and Machine, so the indexer below never misses a
      // defined target. Any other cast integer throws KeyNotFoundException.
      foreach (EnvironmentVariableTarget target in Enum.GetValues(typeof(EnvironmentVariableTarget)))
      {
        EnvironmentVariablesByTarget.Add(target, InitializeEnvironmentVariablesByTarget(Environment.GetEnvironmentVariables(target)));
      }
    }

    /// <summary>
    /// Folds names to upper invariant. When two names differ only in case, the later entry in
    /// enumeration order wins, because the indexer overwrites instead of throwing on a duplicate.
    /// </summary>
    private static Dictionary<String, String> InitializeEnvironmentVariablesByTarget(IDictionary source)
    {
      Dictionary<String, String> result = new Dictionary<string, string>();

      foreach (DictionaryEntry entry in source)
      {
        // Calls Value.ToString() without a null check, so a null value here would throw.
        result[entry.Key.ToString().ToUpperInvariant()] = entry.Value.ToString();
      }

      return result;
    }

    /// <summary>
    /// Sets the value of an environment variable stored in the current process. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">The value to assign to <paramref name="name"/></param>
    public static void Set(string name, string value)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      // A null value deletes the variable, which matches Environment.SetEnvironmentVariable
      // semantics.
      if (value == null)
      {
        Remove(name);
        return;
      }

      // Only the process snapshots are patched here, not the full rebuild. The merged view and the
      // per-target Process dictionary both receive the new value.
      Environment.SetEnvironmentVariable(name, value);

      // Upper-cases the key so the cached entry matches the key form used by every lookup.
      EnvironmentVariables[name.ToUpperInvariant()] = value;
      EnvironmentVariablesByTarget[EnvironmentVariableTarget.Process][name.ToUpperInvariant()] = value;
    }

    /// <summary>
    /// Sets the value of an environment variable stored either in the current process, or registry. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">The value to assign to <paramref name="name"/></param>
    /// <param name="target">The location where the environment variable is stored.</param>
    public static void Set(string name, string value, EnvironmentVariableTarget target)
    {
      // Null name and target validation come from Environment.SetEnvironmentVariable, which throws
      // before the caches are touched.
      Environment.SetEnvironmentVariable(name, value, target);

      // A full rebuild is needed because the variable may land in any target's snapshot and also
      // in the merged process view.
      Initialize();
    }

    /// <summary>
    /// Indicates if an environment variable is present. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <returns>Returns <c>true</c>if the environment variable is present</returns>
    public static bool Has(string name)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      return EnvironmentVariables.ContainsKey(name.ToUpperInvariant());
    }

    /// <summary>
    /// Indicates if an environment variable is present. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c>if the environment variable is present</returns>
    public static bool Has(string name, EnvironmentVariableTarget target)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      return EnvironmentVariablesByTarget[target].ContainsKey(name.ToUpperInvariant());
    }

    /// <summary>
    /// Indicates if the value of the specified environment variable matches the specified <paramref name="value"/>
    /// using a culture insensitive ordinal comparison. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">The value to compare.</param>
    /// <returns>Returns <c>true</c> if the environment variable matches</returns>
    public static bool Is(string name, string value)
    {
      return Is(name, value, StringComparison.Ordinal);
    }

    /// <summary>
    /// Indicates if the value of the specified environment variable matches the specified <paramref name="value"/>
    /// using a culture insensitive ordinal comparison. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">The value to compare.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c> if the environment variable matches</returns>
    public static bool Is(string name, string value, EnvironmentVariableTarget target)
    {
      return Is(name, value, StringComparison.Ordinal, target);
    }

    /// <summary>
    /// Indicates if the value of the specified environment variable matches the specified <paramref name="value"/>
    /// using the specified comparison. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">The value to compare.</param>
    /// <param name="valueComparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
    /// <returns>Returns <c>true</c> if the environment variable matches</returns>
    public static bool Is(string name, string value, StringComparison valueComparison)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      string envValue;
      // A missing variable gives false even when value is null. A present variable compared with a
      // null value gives false, because it cannot be null in the snapshot.
      return EnvironmentVariables.TryGetValue(name.ToUpperInvariant(), out envValue) && String.Equals(envValue, value, valueComparison);
    }

    /// <summary>
    /// Indicates if the value of the specified environment variable matches the specified <paramref name="value"/>
    /// using the specified comparison. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">The value to compare.</param>
    /// <param name="valueComparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c> if the environment variable matches</returns>
    public static bool Is(string name, string value, StringComparison valueComparison, EnvironmentVariableTarget target)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      string envValue;
      return EnvironmentVariablesByTarget[target].TryGetValue(name.ToUpperInvariant(), out envValue) && String.Equals(envValue, value, valueComparison);
    }

    /// <summary>
    /// Tries to get the value of on environment variable. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the value of an environment variable, if the named environment variable is found; otherwise, <c>null</c>.</param>
    /// <returns>Returns <c>true</c> if the environment variable is found; otherwise <c>false</c>.</returns>
    public static bool TryGet(string name, out string value)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      return EnvironmentVariables.TryGetValue(name.ToUpperInvariant(), out value);
    }

    /// <summary>
    /// Tries to get the value of on environment variable. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the value of an environment variable, if the named environment variable is found; otherwise, <c>null</c>.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c> if the environment variable is found; otherwise <c>false</c>.</returns>
    public static bool TryGet(string name, out string value, EnvironmentVariableTarget target)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      return EnvironmentVariablesByTarget[target].TryGetValue(name.ToUpperInvariant(), out value);
    }

    /// <summary>
    /// Tries to get the value of on environment variable for which the value is not empty. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the value of an environment variable, if the named environment variable is found and its value is not empty; otherwise, <c>null</c>.</param>
    /// <returns>Returns <c>true</c> if the environment variable is found and its value is not empty; otherwise <c>false</c>.</returns>
    public static bool TryGetNotEmpty(string name, out string value)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      // An empty string here means the variable is present but empty. The call still returns
      // false, while value keeps the empty string instead of null.
      return EnvironmentVariables.TryGetValue(name.ToUpperInvariant(), out value)
        && !string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// Tries to get the value of on environment variable for which the value is not empty. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the value of an environment variable, if the named environment variable is found and its value is not empty; otherwise, <c>null</c>.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c> if the environment variable is found and its value is not empty; otherwise <c>false</c>.</returns>
    public static bool TryGetNotEmpty(string name, out string value, EnvironmentVariableTarget target)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      return EnvironmentVariablesByTarget[target].TryGetValue(name.ToUpperInvariant(), out value)
        && !string.IsNullOrEmpty(value);
    }

    /// <summary>
    /// Tries to get the value of on environment variable for which the value is not only white spaces. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the value of an environment variable, if the named environment variable is found and its value is not only white spaces; otherwise, <c>null</c>.</param>
    /// <returns>Returns <c>true</c> if the environment variable is found and its value is not only white spaces; otherwise <c>false</c>.</returns>
    public static bool TryGetWithContent(string name, out string value)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      // Rejects values such as "  ", unlike TryGetNotEmpty. A whitespace-only value is still left
      // in the out parameter.
      return EnvironmentVariables.TryGetValue(name.ToUpperInvariant(), out value)
        && !string.IsNullOrWhiteSpace(value);
    }

    /// <summary>
    /// Tries to get the value of on environment variable for which the value is not only white spaces. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the value of an environment variable, if the named environment variable is found and its value is not only white spaces; otherwise, <c>null</c>.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c> if the environment variable is found and its value is not only white spaces; otherwise <c>false</c>.</returns>
    public static bool TryGetWithContent(string name, out string value, EnvironmentVariableTarget target)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      return EnvironmentVariablesByTarget[target].TryGetValue(name.ToUpperInvariant(), out value)
        && !string.IsNullOrWhiteSpace(value);
    }

    /// <summary>
    /// Tries to get the boolean value (either true or false) of an environment variable for which the value is not empty. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the Boolean equivalent of the value of the environment variable if the conversion succeeded, or false if the conversion failed. The conversion fails if the environment value is either <c>empty</c>, or <c>null</c> or not equal to <c>true</c> or <c>false</c>.</param>
    /// <returns>Returns <c>true</c> if the environment is found, is not <c>empty</c>, or <c>null</c> and is eual to <c>true</c> or <c>false</c>; otherwise <c>false</c>.</returns>
    public static bool TryGetBoolean(string name, out bool value)
    {
      string stringValue;
      // A missing or empty variable reports false with value false, so callers cannot tell
      // "absent" from "false" by the out value alone.
      if (TryGetNotEmpty(name, out stringValue))
      {
        return TryGetBooleanNonEmpty(stringValue, out value);
      }
      value = false;
      return false;
    }

    /// <summary>
    /// Tries to get the boolean value (either true or false) of an environment variable for which the value is not empty. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="value">When this method returns, contains the Boolean equivalent of the value of the environment variable if the conversion succeeded, or false if the conversion failed. The conversion fails if the environment value is either <c>empty</c>, or <c>null</c> or not equal to <c>true</c> or <c>false</c>.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns <c>true</c> if the environment is found, is not <c>empty</c>, or <c>null</c> and is eual to <c>true</c> or <c>false</c>; otherwise <c>false</c>.</returns>
    public static bool TryGetBoolean(string name, out bool value, EnvironmentVariableTarget target)
    {
      string stringValue;
      if (TryGetNotEmpty(name, out stringValue, target))
      {
        return TryGetBooleanNonEmpty(stringValue, out value);
      }
      value = false;
      return false;
    }

    /// <summary>
    /// Accepts "true"/"false" in any case, with surrounding spaces trimmed. Failing that, it
    /// accepts any integer: "0" gives false, and "5" or "-1" gives true.
    /// </summary>
    private static bool TryGetBooleanNonEmpty(string stringValue, out bool value)
    {
      value = false;
      stringValue = stringValue.Trim();
      try
      {
        value = Convert.ToBoolean(stringValue, CultureInfo.InvariantCulture);
      }
      catch (FormatException)
      {
        int numericValue;
        // An integer that overflows Int32, for example "99999999999", fails TryParse and so counts
        // as not boolean.
        if (int.TryParse(stringValue, out numericValue))
        {
          try
          {
            value = Convert.ToBoolean(numericValue);
          }
          catch (FormatException)
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Retrieve the value of an environment variable. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <returns>Returns the value of the environment variable; otherwise <c>null</c>.</returns>
    public static string Get(string name)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      string value;
      if (EnvironmentVariables.TryGetValue(name.ToUpperInvariant(), out value))
        return value;

      return null;
    }

    /// <summary>
    /// Retrieve the value of an environment variable. Environment variable names are not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    /// <returns>Returns the value of the environment variable; otherwise <c>null</c>.</returns>
    public static string Get(string name, EnvironmentVariableTarget target)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      string value;
      if (EnvironmentVariablesByTarget[target].TryGetValue(name.ToUpperInvariant(), out value))
        return value;

      return null;
    }

    /// <summary>
    ///  Returns all the environment variables for the current process.
    /// </summary>
    public static IEnumerable<KeyValuePair<string, string>> GetAll()
    {
      // These read the live environment rather than the cache and keep the original name casing,
      // so their results can differ from Has and Get.
      foreach (DictionaryEntry item in Environment.GetEnvironmentVariables())
      {
        yield return new KeyValuePair<string, string>((string)item.Key, (string)item.Value);
      }
    }

    /// <summary>
    ///  Returns all the environment variables for the current process, or from the Windows operating system registry key for the current user or local machine.
    /// </summary>
    /// <param name="target">The location where the environment variables are stored.</param>
    public static IEnumerable<KeyValuePair<string, string>> GetAll(EnvironmentVariableTarget target)
    {
      foreach (DictionaryEntry item in Environment.GetEnvironmentVariables(target))
      {
        yield return new KeyValuePair<string, string>((string)item.Key, (string)item.Value);
      }
    }

    /// <summary>
    ///  Deletes an environment variable by setting to <c>null</c>. The variable name is not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    public static void Remove(string name)
    {
      // Has no null check of its own. Set(name, null) only reaches here after its own null check,
      // but direct callers depend on Environment.SetEnvironmentVariable throwing.
      Environment.SetEnvironmentVariable(name, null);
      Initialize();
    }

    /// <summary>
    ///  Deletes an environment variable by setting to <c>null</c>. The variable name is not case-sensitive.
    /// </summary>
    /// <param name="name">The name of an environment variable.</param>
    /// <param name="target">The location where the environment variable is stored.</param>
    public static void Remove(string name, EnvironmentVariableTarget target)
    {
      Environment.SetEnvironmentVariable(name, null, target);
      Initialize();
    }
  }
}
