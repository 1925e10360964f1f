VAR rel_family = 0
VAR rel_friends = 0
VAR rel_couple = 0
VAR rel_class = 0
VAR family_good = 0
VAR friends_good = 0
VAR chapter2_end = false
EXTERNAL isBoy()
EXTERNAL isDefenderFull()

A new week begins. # Location school
Alex: {rel_friends > 0:You helped me last time.|You left me alone last time.}
Alex: {isDefenderFull():Your defender is charged.|Your defender needs a charge.}
Alex: Will you come to the party?
Player: Let me see.
* [Yes @good]
    ~ rel_couple += 1
    Alex: Great! # happy
* [No @bad]
    Alex: Too bad. # sad
-
{rel_family > 0:
    ~ family_good = 1
}
{rel_friends > 0:
    ~ friends_good = 1
}
~ chapter2_end = true
The story ends here.
-> END
