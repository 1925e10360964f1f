VAR rel_family = 0
VAR rel_friends = 0
VAR rel_couple = 0
VAR rel_class = 0
VAR family_good = 0
VAR friends_good = 0
VAR chapter1_help = false
VAR chapter1_end = false
EXTERNAL isBoy()
EXTERNAL isDefenderFull()

The city wakes up.
Alex: Morning! Look at my new car. # Location street # LocationEvent car # happy
Player: {isBoy():Nice wheels, bro.|Nice wheels.}
I text my friends. # Chat Friends
Player: Running late, sorry!
Player: See you at school. # Chat
Alex: Will you help me with the project?
Player: Hmm, let me think.
* [Sure @good]
    ~ rel_friends += 1
    ~ chapter1_help = true
    Alex: Thanks, you are the best! # happy
* [No way @bad]
    ~ rel_friends -= 1
    Alex: Fine, I will do it alone. # sad
- Alex: The bell! Quick!
Player: Where do I go? # choice_timer
* [Run to class @good] Player: I run to class.
* [Hide @bad] Player: I hide behind the car.
* [Freeze] Player: I freeze on the spot.
- The day's mission starts. # Cards Mission1
The mission is over. # Location school
~ chapter1_end = true
That was chapter one.
-> END
