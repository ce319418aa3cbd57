/* Stand-in for the ad SDK's native banner call that AdListener.ShowAd binds to: it prints what the
   banner would do and shows no ad. */
#include <stdbool.h>
#include <stdio.h>

int ShowAd(bool isHidden, int posId) {
	printf("[ad] banner %d %s\n", posId, isHidden ? "hidden" : "shown");
	fflush(stdout);
	return 0;
}
