/*
 * Keeps two separate rule tables, syntax and semantic, each keyed by component type, and exposes
 * them through explicit implementations of the two validation interfaces over shared private
 * helpers. Rules are added per type with inheritance among registered types, while validation
 * looks up only the component's exact runtime type and runs its rules in list order. Validate
 * gathers the errors that rules throw and raises the matching ValidationError event, whose
 * handlers can turn failure into an exception by setting Cancel. TryValidate instead returns the
 * gathered results and raises no event. One lazily created instance is shared through
 * ValidationEngine.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
	internal sealed class SEMObjectValidationEngine : ISEMObjectSyntaxValidation, ISEMObjectSemanticValidation
	{
		private static SEMObjectValidationEngine validationEngine = null;

		private EventHandler<SEMObjectValidationEventArgs> syntaxValidationError;
		private EventHandler<SEMObjectValidationEventArgs> semanticValidationError;

		private Dictionary<Type, List<ISEMObjectValidation>> syntaxValidationRules = new Dictionary<Type, List<ISEMObjectValidation>>();
		private Dictionary<Type, List<ISEMObjectValidation>> semanticValidationRules = new Dictionary<Type, List<ISEMObjectValidation>>();

		private SEMObjectValidationEngine()
		{
		}

		/// <summary>
		/// Created on the first read and kept for the life of the process; the check takes no lock.
		/// </summary>
		public static SEMObjectValidationEngine ValidationEngine
		{
			get
			{
				if (validationEngine == null)
				{
					validationEngine = new SEMObjectValidationEngine();
				}
				return validationEngine;
			}
		}

		public static void SetValidationEngine()
		{
		}

		event EventHandler<SEMObjectValidationEventArgs> ISEMObjectSyntaxValidation.ValidationError
		{
			add
			{
				syntaxValidationError += value;
			}
			remove
			{
				syntaxValidationError -= value;
			}
		}

		void ISEMObjectSyntaxValidation.AddRule(Type semComponentType, ISEMObjectValidation rule)
		{
			AddValidationRule(semComponentType, rule, syntaxValidationRules);
		}

		void ISEMObjectSyntaxValidation.RemoveRule(Type ruleType)
		{
			RemoveValidationRule(ruleType, syntaxValidationRules);
		}

		/// <summary>
		/// Reports errors only through the syntax event; with no handler or no errors it returns
		/// quietly.
		/// </summary>
		void ISEMObjectSyntaxValidation.Validate(SEMObjectComponent semComponent)
		{
			OnValidationError(Validate(semComponent, syntaxValidationRules, rule =>
			{
				rule.Validate(semComponent);
			}), syntaxValidationError);
		}

		void ISEMObjectSyntaxValidation.Validate(SEMObjectComponent semComponent, string propertyName, object propertyValue)
		{
			OnValidationError(Validate(semComponent, syntaxValidationRules, rule =>
			{
				rule.Validate(semComponent, propertyName, propertyValue);
			}), syntaxValidationError);
		}

		/// <summary>
		/// Here rules report failures through their out parameter instead of throwing.
		/// </summary>
		bool ISEMObjectSyntaxValidation.TryValidate(SEMObjectComponent semComponent, out System.Collections.Generic.IEnumerable<SEMObjectValidationResult> result)
		{
			return TryValidate(semComponent, syntaxValidationRules, rule =>
				{
					IEnumerable<SEMObjectValidationResult> rst;
					rule.TryValidate(semComponent, out rst);
					return rst;
				}, out result);
		}

		bool ISEMObjectSyntaxValidation.TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out System.Collections.Generic.IEnumerable<SEMObjectValidationResult> result)
		{
			return TryValidate(semComponent, syntaxValidationRules, rule =>
			{
				IEnumerable<SEMObjectValidationResult> rst;
				rule.TryValidate(semComponent, propertyName, propertyValue, out rst);
				return rst;
			}, out result);
		}

		event EventHandler<SEMObjectValidationEventArgs> ISEMObjectSemanticValidation.ValidationError
		{
			add
			{
				semanticValidationError += value;
			}
			remove
			{
				semanticValidationError -= value;
			}
		}

		void ISEMObjectSemanticValidation.AddRule(Type semComponentType, ISEMObjectValidation rule)
		{
			AddValidationRule(semComponentType, rule, semanticValidationRules);
		}

		void ISEMObjectSemanticValidation.RemoveRule(Type ruleType)
		{
			RemoveValidationRule(ruleType, semanticValidationRules);
		}

		void ISEMObjectSemanticValidation.Validate(SEMObjectComponent semComponent)
		{
			OnValidationError(Validate(semComponent, semanticValidationRules, rule =>
			{
				rule.Validate(semComponent);
			}), semanticValidationError);
		}

		void ISEMObjectSemanticValidation.Validate(SEMObjectComponent semComponent, string propertyName, object propertyValue)
		{
			OnValidationError(Validate(semComponent, semanticValidationRules, rule =>
			{
				rule.Validate(semComponent, propertyName, propertyValue);
			}), semanticValidationError);
		}

		bool ISEMObjectSemanticValidation.TryValidate(SEMObjectComponent semComponent, out System.Collections.Generic.IEnumerable<SEMObjectValidationResult> result)
		{
			return TryValidate(semComponent, semanticValidationRules, rule =>
			{
				IEnumerable<SEMObjectValidationResult> rst;
				rule.TryValidate(semComponent, out rst);
				return rst;
			}, out result);
		}

		bool ISEMObjectSemanticValidation.TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out System.Collections.Generic.IEnumerable<SEMObjectValidationResult> result)
		{
			return TryValidate(semComponent, semanticValidationRules, rule =>
			{
				IEnumerable<SEMObjectValidationResult> rst;
				rule.TryValidate(semComponent, propertyName, propertyValue, out rst);
				return rst;
			}, out result);
		}

		/// <summary>
		/// Keeps inheritance working in both directions among registered types. When a type is
		/// first seen, its list is seeded with the rules of every registered base type or
		/// interface, skipping duplicates. The new rule is then appended to that list and to the
		/// list of every registered subtype. Example: with Base holding rule A, adding rule B for
		/// Derived gives Derived [A, B]; adding rule C for Base afterwards gives Base [A, C] and
		/// Derived [A, B, C]. A null rule only registers the type with its inherited rules.
		/// </summary>
		private void AddValidationRule(Type semComponentType, ISEMObjectValidation rule, IDictionary<Type, List<ISEMObjectValidation>> rules)
		{
			List<ISEMObjectValidation> validations;
			if (!rules.TryGetValue(semComponentType, out validations))
			{
				validations = new List<ISEMObjectValidation>();
				foreach (var vRule in rules)
				{
					if (vRule.Key != semComponentType && vRule.Key.IsAssignableFrom(semComponentType))
					{
						foreach (var inherited in vRule.Value)
						{
							if (!validations.Contains(inherited))
							{
								validations.Add(inherited);
							}
						}
					}
				}
				rules.Add(semComponentType, validations);
			}

			if (rule != null)
			{
				validations.Add(rule);
			}

			// Propagation reaches only subtypes already present; a subtype registered later picks
			// the rule up through the seeding above.
			foreach (var vRule in rules)
			{
				if (vRule.Key != semComponentType && semComponentType.IsAssignableFrom(vRule.Key))
				{
					if (rule != null)
					{
						vRule.Value.Add(rule);
					}
				}
			}
		}

		/// <summary>
		/// Removes, from each type's list, the first rule whose type is ruleType or derives from
		/// it; any further matches in the same list stay.
		/// </summary>
		private void RemoveValidationRule(Type ruleType, IDictionary<Type, List<ISEMObjectValidation>> rules)
		{
			foreach (var rule in rules)
			{
				foreach (var item in rule.Value)
				{
					if (ruleType.IsAssignableFrom(item.GetType()))
					{
						rule.Value.Remove(item);
						// Leaving the loop right after Remove is required, because continuing to
						// enumerate a modified List throws InvalidOperationException.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the runtime type has no entry or no rule failed, and otherwise the
		/// combined errors of all failing rules. Only SEMObjectValidationException is caught, so
		/// any other exception from a rule stops the loop and reaches the caller.
		/// </summary>
		private IEnumerable<SEMObjectValidationResult> Validate(SEMObjectComponent semComponent, IDictionary<Type, List<ISEMObjectValidation>> rules, Action<ISEMObjectValidation> action)
		{
			List<ISEMObjectValidation> validations;
			// Exact type lookup: a component whose own type was never registered runs no rules,
			// even if its base type was registered.
			if (rules.TryGetValue(semComponent.GetType(), out validations))
			{
				List<SEMObjectValidationResult> excRes = null;
				foreach (var item in validations)
				{
					try
					{
						action(item);
					}
					catch (SEMObjectValidationException exc)
					{
                        // Every caught failure is logged before its errors are kept; an exception
                        // with null ValidationErrors is logged but adds nothing.
                        ExceptionHandler.LogError(exc);
						if (exc.ValidationErrors != null)
						{
							if (excRes == null)
							{
								excRes = new List<SEMObjectValidationResult>();
							}
							excRes.AddRange(exc.ValidationErrors);
						}
					}
				}
				return excRes;
			}
			return null;
		}

		/// <summary>
		/// Returns true with null results when the type is unregistered or every rule returned
		/// null. Any non-null set, even an empty one, makes the result false.
		/// </summary>
		private bool TryValidate(SEMObjectComponent semComponent, IDictionary<Type, List<ISEMObjectValidation>> rules, Func<ISEMObjectValidation, IEnumerable<SEMObjectValidationResult>> action, out IEnumerable<SEMObjectValidationResult> validationResults)
		{
			bool result = true;
			validationResults = null;

			List<ISEMObjectValidation> validations;
			if (rules.TryGetValue(semComponent.GetType(), out validations))
			{
				IEnumerable<SEMObjectValidationResult> subResults;
				List<SEMObjectValidationResult> validResults = null;
				foreach (var item in validations)
				{
					subResults = action(item);

					if (subResults != null)
					{
						result = false;
						if (validResults == null)
						{
							validResults = new List<SEMObjectValidationResult>();
						}
						validResults.AddRange(subResults);
					}
				}
				validationResults = validResults;
			}

			return result;
		}

		/// <summary>
		/// Raises the event only when there are errors and at least one handler. Cancel starts
		/// false, so the call throws only if a handler sets it to true, and the exception carries
		/// the same results.
		/// </summary>
		private void OnValidationError(IEnumerable<SEMObjectValidationResult> results, EventHandler<SEMObjectValidationEventArgs> errorHandler)
		{
			if (results != null && errorHandler != null)
			{
				SEMObjectValidationEventArgs eventArgs = new SEMObjectValidationEventArgs(false, results);
				errorHandler(this, eventArgs);
				if (eventArgs.Cancel)
				{
					throw new SEMObjectValidationException(results, SR.ValidationFailMessage, null);
				}
			}
		}
	}
}
