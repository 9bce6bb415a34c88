placeholder signature of the checker stand-in
