/*
 * Checks that Delphi's class-information calls on the game's classes answer from their real types:
 * names, lookups, parents, inheritance and exception metaclass links.
 */
using Borland.Delphi;
using Xunit;

public class ClassInfoTest
{
	[Fact]
	public void ClassInformationAnswersFromTheGameClasses()
	{
		AI.TAI.TClass guards = AI.TAI.TClass.Instance;
		Assert.Equal("TAI", AI.TAI.ClassName(guards));
		// Name comparison ignores case, so "tai" matches TAI.
		Assert.True(AI.TAI.ClassNameIs(guards, "tai"));
		Assert.False(AI.TAI.ClassNameIs(guards, "TDecor"));
		Assert.Equal(typeof(AI.TAI), AI.TAI.ClassInfo(guards));
		Assert.True(AI.TAI.InheritsFrom(guards, guards));
		Assert.False(AI.TAI.InheritsFrom(guards, gameplay.TGameP.TClass.Instance));
		Assert.Equal(typeof(object), TObjectHelper.ClassInfo(gameplay.TGameP.ClassParent(gameplay.TGameP.TClass.Instance)));
		// A metaclass taken from an instance's ClassType names the same type, and a class inherits
		// from itself.
		Assert.True(Decor.TDecor.InheritsFrom(Decor.TDecor.TClass.Instance, new Decor.TDecor().ClassType()));
		Assert.Equal("TPerso", Objet.TPerso.ClassName(Objet.TPerso.TClass.Instance));

		System.Reflection.MemberInfo ia = AI.TAI.MethodAddress(guards, "IA");
		// The lookup by "IA" finds the method declared as "ia", and MethodName gives the declared
		// spelling.
		Assert.Equal("ia", AI.TAI.MethodName(guards, ia));
		Assert.Null(AI.TAI.MethodAddress(guards, "nothing"));
		// A method of an unrelated type gives an empty name.
		Assert.Equal("", AI.TAI.MethodName(guards, typeof(map.TMap).GetMethod("Triangle")));
		// Field lookup also ignores case, so "nbcops" finds nbCops.
		Assert.Equal("nbCops", ((System.Reflection.FieldInfo) new AI.TAI().FieldAddress("nbcops")).Name);
		Assert.Null(new AI.TAI().FieldAddress("nothing"));

		// the exception metaclasses hang under ERuntimeError's
		Assert.Same(ERuntimeError.TClass.Instance, EAccessDenied.TClass.Instance.FClassParent);
	}
}
