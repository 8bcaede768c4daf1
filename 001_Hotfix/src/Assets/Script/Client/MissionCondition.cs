/*
 * Compiles mission start and end condition strings with DynamicExpresso into boolean lambdas. It
 * then evaluates them against values pulled from registered getters. Variables, functions and the
 * interpreter are static, so all instances share them. Parameter names and types are fixed when a
 * condition is compiled, while values are read fresh from the getters at each evaluation. Register
 * variables and functions first, then add or set conditions, then evaluate. Anything registered
 * after compiling is unknown to that condition.
 */
using System;
using System.Collections.Generic;
using DynamicExpresso;
using UnityEngine;
using System.Text;

/// <summary>
/// 任务条件管理类。
/// 专注于管理任务的起始条件（多个）和结束条件。
/// 自动管理注册的变量和函数，确保在编译条件时提供必要的上下文。
/// </summary>
public class MissionCondition
{
    // DynamicExpresso 解释器实例，用于编译和执行条件表达式
    private static Interpreter interpreter = new Interpreter();

    // 注册的变量 getter 的字典。
    // 键是变量名，值是元组 (value_type, value_getter_delegate)。
    // value_getter_delegate 是一个 Func<object>，因为这是 DynamicExpresso 参数所需的。
    private static Dictionary<string, (Type, Func<object>)> variableGettersWithType = new Dictionary<string, (Type, Func<object>)>();

    // 存储开始条件的 Lambda 表达式列表
    private List<Lambda> startLambdas = new List<Lambda>();
    // 存储开始条件的原始表达式列表
    private List<string> startConditionExpressions = new List<string>();

    // 结束条件的 Lambda 表达式
    private Lambda endLambda = null;
    // 结束条件的原始表达式
    private string endConditionExpression = null;

    // 可选：用于调试的详细日志开关
    private static bool IsVerboseLoggingEnabled = false;

    // 公共属性以检查是否设置了开始条件。
    public bool HasStartCondition => startLambdas.Count > 0;
    // 公共属性以检查是否设置了结束条件。
    public bool HasEndCondition => endLambda != null;

    /// <summary>
    /// 注册一个变量及其 getter 函数。
    /// 当需要评估包含此变量的条件时，该变量的最新值将被使用。
    /// </summary>
    /// <typeparam name="T">变量的类型。</typeparam>
    /// <param name="name">变量的名称，在条件表达式中使用。</param>
    /// <param name="valueGetter">一个返回变量当前值的委托。</param>
    public static void RegisterVariable<T>(string name, Func<T> valueGetter)
    {
        // 将 getter 包装起来，以符合 DynamicExpresso 的 Func<object> 类型要求。
        variableGettersWithType[name] = (typeof(T), () => valueGetter());
    }

    /// <summary>
    /// 注册一个函数供任务条件使用。
    /// </summary>
    /// <param name="name">函数的名称，在条件表达式中使用。</param>
    /// <param name="function">委托实例。</param>
    public static void RegisterFunction(string name, Delegate function)
    {
        // Binds the function on the current interpreter only. After ClearAllRegisteredData
        // replaces the interpreter, functions must be registered again before compiling conditions
        // that call them.
        interpreter.SetFunction(name, function);
    }

    // 匿名方法不能直接转成Delegate，按参数个数给出带类型的重载
    public static void RegisterFunction<T1, TResult>(string name, Func<T1, TResult> function)
    {
        // The cast makes overload resolution pick the non-generic Delegate overload, since a
        // Delegate cannot convert to Func.
        RegisterFunction(name, (Delegate)function);
    }

    public static void RegisterFunction<T1, T2, TResult>(string name, Func<T1, T2, TResult> function)
    {
        RegisterFunction(name, (Delegate)function);
    }

    public static void RegisterFunction<T1, T2, T3, TResult>(string name, Func<T1, T2, T3, TResult> function)
    {
        RegisterFunction(name, (Delegate)function);
    }

    /// <summary>
    /// 清除所有已注册的变量和函数。
    /// 在新任务开始前调用此方法以确保清洁状态。
    /// </summary>
    public static void ClearAllRegisteredData()
    {
        // Instances keep the lambdas they already compiled. Only conditions compiled after this
        // call use the new interpreter and registrations.
        variableGettersWithType.Clear();
        interpreter = new Interpreter();
    }


    /// <summary>
    /// 添加一个新的开始条件到列表中。
    /// </summary>
    /// <param name="conditionExpression">一个返回布尔值的表达式字符串。</param>
    public void AddStartCondition(string conditionExpression)
    {
        if (!string.IsNullOrEmpty(conditionExpression))
        {
            // Only names and types matter for parsing, so every value here is null. Real values
            // are supplied at evaluation time.
            var currentParameters = new List<Parameter>();
            foreach (var entry in variableGettersWithType)
            {
                currentParameters.Add(new Parameter(entry.Key, entry.Value.Item1, null));
            }
            var lambda = CompileCondition(conditionExpression, currentParameters.ToArray());
            // A failed compile is logged and dropped, which shifts later indexes. For example, if
            // the second of three calls fails, the third condition is evaluated as index 1. Both
            // lists grow together, so they stay aligned.
            if (lambda != null)
            {
                startLambdas.Add(lambda);
                startConditionExpressions.Add(conditionExpression);
            }
        }
    }

    /// <summary>
    /// 清除所有已设置的开始和结束条件。
    /// </summary>
    public void ClearConditions()
    {
        startLambdas.Clear();
        startConditionExpressions.Clear();
        endLambda = null;
        endConditionExpression = null;
    }

    /// <summary>
    /// 设置任务的结束条件。
    /// </summary>
    /// <param name="conditionExpression">一个返回布尔值的表达式字符串。</param>
    public void SetEndCondition(string conditionExpression)
    {
        // The text is kept even if compiling fails. endLambda is then null, so HasEndCondition is
        // false and EvaluateEndCondition returns false.
        endConditionExpression = conditionExpression;

        if (!string.IsNullOrEmpty(conditionExpression))
        {
            var currentParameters = new List<Parameter>();
            foreach (var entry in variableGettersWithType)
            {
                currentParameters.Add(new Parameter(entry.Key, entry.Value.Item1, null));
            }
            endLambda = CompileCondition(conditionExpression, currentParameters.ToArray());
        }
        else
        {
            endLambda = null;
        }
    }

    /// <summary>
    /// 评估特定的开始条件。
    /// </summary>
    /// <param name="index">要评估的开始条件的索引。</param>
    /// <returns>如果条件满足则返回 true，否则返回 false。</returns>
    public bool EvaluateStartCondition(int index)
    {
        // An out-of-range index logs an error and returns false instead of throwing.
        if (index < 0 || index >= startLambdas.Count)
        {
            Debug.LogError($"开始条件索引 {index} 无效。当前条件数量: {startLambdas.Count}");
            return false;
        }

        // Calls every registered getter, including getters for variables this condition never
        // uses.
        var currentParameters = GetCurrentParameters();
        // Exceptions thrown by getters or registered functions during evaluation are not caught
        // here.
        bool result = (bool)startLambdas[index].Invoke(currentParameters);
        LogEvaluationData($"开始条件[{index}]", startConditionExpressions[index], result);
        return result;
    }

    /// <summary>
    /// 评估任务结束条件。
    /// </summary>
    /// <returns>如果条件满足则返回 true，否则返回 false。</returns>
    public bool EvaluateEndCondition()
    {
        if (!HasEndCondition)
        {
            return false;
        }

        var currentParameters = GetCurrentParameters();
        bool result = (bool)endLambda.Invoke(currentParameters);
        LogEvaluationData("结束条件", endConditionExpression, result);
        return result;
    }
    
    /// <summary>
    /// 获取当前所有注册变量的参数数组。
    /// </summary>
    private Parameter[] GetCurrentParameters()
    {
        // Sized to the registry at call time, with one entry per registered variable.
        var currentParameters = new Parameter[variableGettersWithType.Count];
        int i = 0;
        foreach (var entry in variableGettersWithType)
        {
            currentParameters[i] = new Parameter(entry.Key, entry.Value.Item1, entry.Value.Item2());
            i++;
        }
        return currentParameters;
    }

    /// <summary>
    /// 辅助方法：编译条件表达式。
    /// </summary>
    private Lambda CompileCondition(string conditionExpression, Parameter[] parameters)
    {
        try
        {
            // Passing typeof(bool) as the return type means an expression that cannot yield bool
            // fails here and is handled by the catch.
            return interpreter.Parse(conditionExpression, typeof(bool), parameters);
        }
        catch (Exception ex)
        {
            Debug.LogError($"条件表达式 '{conditionExpression}' 编译失败。错误信息: {ex.Message}");
            return null;
        }
    }
    
    /// <summary>
    /// 辅助方法：记录评估数据。
    /// </summary>
    private static void LogEvaluationData(string conditionType, string condition, bool result)
    {
        // With logging on, each getter runs a second time just for the log. A getter with side
        // effects therefore runs twice per evaluation.
        if (!IsVerboseLoggingEnabled) return;

        var sb = new StringBuilder();
        sb.AppendLine($"--- 正在评估{conditionType}: {condition} ---");
        sb.AppendLine($"执行结果: {result}");
        sb.AppendLine("当前变量值:");
        
        foreach (var entry in variableGettersWithType)
        {
            var value = entry.Value.Item2();
            sb.AppendLine($"  {entry.Key} ({entry.Value.Item1.Name}) = {value}");
        }

        Debug.Log(sb.ToString());
    }
}
